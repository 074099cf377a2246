/*
 * Runs one group of UI slide animations at a time; starting a group while another is still moving
 * makes the moving group jump to its end positions first.
 */
using UnityEngine;

public class AnimController : MonoBehaviour
{
	public AnimManager[] anim;
	public int curPlayed;

	void Start()
	{

	}

	void Update()
	{

	}

	public void Enable(int num)
	{
		if (!Played())
			anim[num].Enable();
		else
			ForcedCurAnim(num);
	}

	public bool Played()
	{
		bool played = false;
		for (int i = 0; i < anim.Length; i++)
		{
			for (int j = 0; j < anim[i].anim.Length; j++)
				if (anim[i].anim[j].enable)
				{
					played = true;
					// Keeps the last group index that has a moving element, and ForcedCurAnim
					// depends on this value.
					curPlayed = i;
				}
		}
		return played;
	}

	public void ForcedCurAnim(int num)
	{
		for (int i = 0; i < anim[curPlayed].anim.Length; i++)
		{
			anim[curPlayed].anim[i].objectAnimation.anchoredPosition = anim[curPlayed].anim[i].endPosition;
			anim[curPlayed].anim[i].enable = false;
		}
		anim[num].Enable();
	}
}
