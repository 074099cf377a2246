/*
 * Holds force-related fields only; the class defines no behavior.
 */
using UnityEngine;

public class ConstantForce : MonoBehaviour {
	private ControllerStates cont;
	public float air;
	public float ground;
	public float vkat;
	public float current;
	
}
