/*
 * Shows the rigidbody's speed magnitude, rounded to a whole number, followed by a km/h label.
 */
using UnityEngine;

public class HUDSpeed : MonoBehaviour {
public Rigidbody rigibody;
public TextMesh speed;
public ControllerStates cont;
	public virtual void Update () {
	
	speed.text = Mathf.Round(rigibody.velocity.magnitude * 1.0f) + " km/h";
	}
}
