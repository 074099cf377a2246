using UnityEngine;

/// <summary>
/// An on-screen stick: JoystickPosition is the offset of the touch that began on the stick's
/// rectangle from its centre, -1..1 on each axis at the rectangle's edges, and (0, 0) once released.
/// </summary>
public class JoystickJAVA : MonoBehaviour {
	public Vector2 JoystickPosition;
	private int finger = -1;

	public virtual void Update () {
		RectTransform rect = (RectTransform)transform;
		Vector2 half = rect.sizeDelta / 2;
		bool held = false;
		foreach (Touch touch in Input.touches) {
			Vector2 offset = touch.position - (Vector2)rect.position;
			if (finger < 0 && touch.phase == TouchPhase.Began && Mathf.Abs(offset.x) <= half.x && Mathf.Abs(offset.y) <= half.y)
				finger = touch.fingerId;
			if (touch.fingerId != finger || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) continue;
			JoystickPosition = new Vector2(Mathf.Clamp(offset.x / half.x, -1, 1), Mathf.Clamp(offset.y / half.y, -1, 1));
			held = true;
		}
		if (!held) OnDisable();
	}

	// A hidden stick lets go.
	public virtual void OnDisable () {
		finger = -1;
		JoystickPosition = Vector2.zero;
	}
}
