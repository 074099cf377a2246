using UnityEngine;

/// <summary>
/// Turns the camera around target about the vertical axis while one finger drags across the
/// screen, speed degrees a pixel.
/// </summary>
public class CameraOrbit : MonoBehaviour {
	public Transform target;
	public float speed = 0.3f;

	void Update () {
		if(Input.touchCount != 1 || Input.GetTouch(0).phase != TouchPhase.Moved)
			return;
		transform.RotateAround(target.position, Vector3.up, Input.GetTouch(0).deltaPosition.x * speed);
	}
}
