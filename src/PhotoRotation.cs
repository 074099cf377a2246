/*
 * Rotates platformRotation about its local Y axis when one finger drags horizontally, and lets it
 * coast after release. While dragging, yaw drops by delta.x times speed, and that step is kept in
 * lastDelta. Without a drag, the same step is applied every frame while Lerp toward 0 shrinks it
 * by deltaTime*5, about 8% per frame at 60 fps.
 */
using UnityEngine;

public class PhotoRotation : MonoBehaviour {
	public GameObject platformRotation;
	public float speed = 0.1f;
	public float lastDelta;
	void Update () {
		if (Input.touchCount == 1 && Input.GetTouch (0).phase == TouchPhase.Moved) {
				var delta = Input.GetTouch (0).deltaPosition;
				var curRot = platformRotation.transform.localRotation.eulerAngles.y - (delta.x * speed);
				var q = platformRotation.transform.localRotation;
				var euler = q.eulerAngles;
				euler.y= curRot;
				q.eulerAngles = euler;
				platformRotation.transform.localRotation = q;
				lastDelta = delta.x * speed;
		} else {
			float curRot = platformRotation.transform.localRotation.eulerAngles.y - lastDelta;
			Quaternion q = platformRotation.transform.localRotation;
			Vector3 euler = q.eulerAngles;
			euler.y=curRot;
			q.eulerAngles = euler;
			platformRotation.transform.localRotation = q;
			lastDelta = Mathf.Lerp (lastDelta, 0, Time.deltaTime * 5f);
		
		}
	}
}
