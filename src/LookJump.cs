/*
 * Moves the head target def_head each frame after start, outside the EditorPlay scene. On trigger
 * 1 it moves toward lookAt[0], on the ground toward lookAt[2], and in a plain airborne jump toward
 * lookAt[1]; otherwise it returns to its starting local position.
 */
using UnityEngine;

public class LookJump : MonoBehaviour {
public ControllerStates cont;

public Transform def_head;
public Trick bike;

private Vector3 safe;

public virtual void Start () {
	safe = def_head.transform.localPosition;
}

public virtual void Update () {
		// This if has no braces but governs the whole if/else chain below, which is one statement.
		if (cont.START && Application.loadedLevelName != "EditorPlay") 
			if (cont.trigger == 1 && cont.lookAt[0]) {
				def_head.transform.position = Vector3.Lerp (def_head.transform.position, cont.lookAt[0].transform.position, 
		                                        2.5f * Time.deltaTime);
		                                        }
			else if (cont.RGround && cont.FGround && cont.lookAt[2] && cont.trigger != 10) {
				// With speedLookJump 0.1, t is 5 × deltaTime here and about 1.67 × deltaTime in
				// the airborne branch.
				def_head.transform.position = Vector3.Lerp (def_head.transform.position, cont.lookAt[2].transform.position, 
		                                        cont.speedLookJump * 50 * Time.deltaTime);
			}
			else if (!cont.RGround && !cont.FGround && !(cont.angle_landing >= 180) && cont.num_spin == 0 && cont.lookAt[1]) {
				def_head.transform.position = Vector3.Lerp (def_head.transform.position, cont.lookAt[1].transform.position, 
		                                        cont.speedLookJump / 3 * 50 * Time.deltaTime);
		    }
			else {
				// The fallback works in local space, while the branches above work in world space.
				def_head.transform.localPosition = Vector3.Lerp (def_head.transform.localPosition, safe, 1.5f * Time.deltaTime);
			}
}
	
	public virtual void Main () {}
}
