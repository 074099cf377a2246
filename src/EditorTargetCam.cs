/*
 * On each physics step, moves this object toward the bike body's position and rotation by a
 * fraction of 20*fixedDeltaTime, which is 0.4 at a 0.02 s step.
 */
using UnityEngine;

public class EditorTargetCam : MonoBehaviour {
	public ControllerStates cont;
	public virtual void FixedUpdate () {
	if (cont.rbody){	transform.position = Vector3.Lerp(transform.position,cont.rbody.position,20*Time.fixedDeltaTime);
	transform.rotation = Quaternion.Lerp(transform.rotation,cont.rbody.rotation,20*Time.fixedDeltaTime);}
	}
}
