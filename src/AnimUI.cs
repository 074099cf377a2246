/*
 * Slides a RectTransform toward a target anchored position each frame while enabled, then stops
 * and optionally hides the object.
 */
using UnityEngine;

public class AnimUI : MonoBehaviour
{
	public RectTransform objectAnimation;
	public Vector2 endPosition;
	public float speed = 1;
	public bool enable;
	public bool rectActive = true;

	public void Enable()
	{
		enable = true;
		// When no RectTransform is assigned, the flag is turned off again, so Update never touches
		// a missing object.
		if (objectAnimation != null)
			objectAnimation.gameObject.SetActive(true);
		else
			enable = false;
	}

	void Update()
	{
		if (enable)
		{
			Vector2 pos = objectAnimation.anchoredPosition;
			// Each axis moves on its own by speed times 5 units per second; for example, speed 1
			// at 60 fps moves about 0.083 units per frame.
			pos.x = Mathf.MoveTowards(objectAnimation.anchoredPosition.x,
				endPosition.x, speed * 5 * Time.deltaTime);
			objectAnimation.anchoredPosition = pos;
			pos = objectAnimation.anchoredPosition;
			pos.y = Mathf.MoveTowards(objectAnimation.anchoredPosition.y,
				endPosition.y, speed * 5 * Time.deltaTime);
			objectAnimation.anchoredPosition = pos;

			// Comparing rounded values ends the slide within half a unit of the target, so the
			// object can stop at 9.6 for a target of 10.
			if (Mathf.RoundToInt(objectAnimation.anchoredPosition.x) == Mathf.RoundToInt(endPosition.x))
				if (Mathf.RoundToInt(objectAnimation.anchoredPosition.y) == Mathf.RoundToInt(endPosition.y))
				{
					enable = false;
					if (!rectActive)
						objectAnimation.gameObject.SetActive(false);
				}
		}
	}
}
