using UnityEngine;

public class JoystickJAVA : MonoBehaviour {
	public Vector2 JoystickPosition;
}
