using UnityEngine;

/// <summary>
/// Keeps the last horizontal swipe of a touch in swype; the screens that read it set it back to
/// None after use.
/// </summary>
public class Swype : MonoBehaviour {
	public static class SwipeMode {
		public const int None = 0, Back = 3, Forward = 4;
	}

	public int swype;
	// The least horizontal travel, in pixels, that counts as a swipe.
	public float minSwipeDistX = 100;

	Vector2 startPos;
	bool touching;

	void Update () {
		if(Input.touchCount == 0)
			return;
		Touch touch = Input.GetTouch(0);
		if(touch.phase == TouchPhase.Began){
			startPos = touch.position;
			touching = true;
			swype = SwipeMode.None;
		}
		else if(touch.phase == TouchPhase.Ended && touching){
			touching = false;
			Vector2 delta = touch.position - startPos;
			// A finger moving left brings the next item, moving right the previous one.
			if(Mathf.Abs(delta.x) >= minSwipeDistX && Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
				swype = delta.x < 0 ? SwipeMode.Forward : SwipeMode.Back;
		}
	}
}
