/*
 * Starts every slide animation in its group at once, using each element's Enable.
 */
using UnityEngine;

public class AnimManager : MonoBehaviour
{
	public AnimUI[] anim;

	public void Enable()
	{
		for (int i = 0; i < anim.Length; i++)
			anim[i].Enable();
	}
}
