/*
 * Poses the pelvis and spine bones by easing them toward per-trick target transforms or toward
 * offsets from their rest local positions. PelvisJump chooses one case per frame from the trigger,
 * spin and ground flags. It also reads recorded wheel contact in cont.Parse.result at 10 frames
 * back, 5 ahead and 30 back to detect landings.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManController : MonoBehaviour {
private ControllerStates cont;
public Transform pelvis;
public Transform spine;
public Transform[] vkat;
public Transform[] jump;
public Transform[] land;
public Transform[] flip;
public Transform[] front;
public Transform[] flat;
public Transform[] cork;
public Transform[] bunny;

private Vector3 defPelvis;
private Vector3 defSpine;

private int startPos;

private float speed;
private float rot_z = 0.0f;
private float angleDif;
public float angle;

public float startPosY;
public int random;

public virtual void Start () {
	cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
	defPelvis = pelvis.localPosition;
	defSpine = spine.localPosition;
	rot_z = Input.acceleration.z;
}

public virtual void Update () {
	if (!cont.FGround && !cont.RGround && cont.tr.firstJump) {
		
		// MoveTowards limits the change to Time.deltaTime per frame.
		if (angleDif > 355)
			if (!(cont.rbody.transform.localRotation.eulerAngles.x < 3))
				angle = Mathf.MoveTowards (angle, cont.rbody.transform.localRotation.eulerAngles.x + 360 - angleDif, Time.deltaTime);
			else
				angle = Mathf.MoveTowards (angle, cont.rbody.transform.localRotation.eulerAngles.x - angleDif, Time.deltaTime);
		// angle is made non-negative, then values above 20 become 360 minus the value, so 30
		// becomes 330.
		if (!(angle >= 0))
			angle = -angle;
		if (!(angle <= 20))
			angle = 360 - angle;
	}
	else {
		rot_z = Input.acceleration.z;
		angle = 0;
	}
	
	PelvisJump();
}

public virtual void PelvisJump() {
	if (cont.trigger == -1) {
			pelvis.position = Vector3.Slerp(pelvis.position, vkat[0].position, 10 * Time.deltaTime);
			spine.position = Vector3.Slerp(spine.position, vkat[1].position, 10 * Time.deltaTime);
	}
	else if (cont.num_spin == 15 && !(cont.angle_spin_h <= 90)) {
			// Speed scales with 10 - distance_jump: at distance 4 the pelvis t is 6 × deltaTime
			// and the spine 3 × deltaTime. At 10 or more, Slerp clamps t to 0 and the bones stay
			// put.
			pelvis.position = Vector3.Slerp(pelvis.position, cork[0].position, 0.01f * (10 - cont.distance_jump) * 100 * Time.deltaTime);
			spine.position = Vector3.Slerp(spine.position, cork[1].position, 0.005f * (10 - cont.distance_jump) * 100 * Time.deltaTime);
	}
	else if ((cont.FGround && cont.RGround && cont.Parse.result[Mathf.Clamp(cont.currentFrame - 10, 0, 5000)].WheelRGround == 0
			 && cont.Parse.result[Mathf.Clamp(cont.currentFrame - 10, 0, 5000)].WheelFGround == 0)
			 || (!cont.FGround || !cont.RGround) && (cont.Parse.result[Mathf.Clamp(cont.currentFrame + 5, 0, 5000)].WheelRGround == 1
			 && cont.Parse.result[Mathf.Clamp(cont.currentFrame + 5, 0, 5000)].WheelFGround == 1) 
			 ) {
		Landing(random);
	} else 
	if (cont.FGround && cont.RGround && cont.Parse.result[Mathf.Clamp(cont.currentFrame - 30, 0, 5000)].WheelRGround == 0
			 && cont.Parse.result[Mathf.Clamp(cont.currentFrame - 30, 0, 5000)].WheelFGround == 0) {
		DefPelvis(5);
			random = Random.Range (4, 8);
	}
	else {
		if (cont.num_spin == 14) {}
		else if (cont.num_spin == 11 || cont.num_spin == 110) {
			// Without cork's × 100, these blend a hundred times slower, e.g. 0.06 × deltaTime for
			// the pelvis at distance 4.
			pelvis.position = Vector3.Slerp(pelvis.position, front[0].position, 0.01f * (10 - cont.distance_jump) * Time.deltaTime);
			spine.position = Vector3.Slerp(spine.position, front[1].position, 0.005f * (10 - cont.distance_jump) * Time.deltaTime);
		}
		else if (cont.num_spin == 10 || cont.num_spin == 100) {
			pelvis.position = Vector3.Slerp(pelvis.position, flip[0].position, 0.01f * (10 - cont.distance_jump) * Time.deltaTime);
			spine.position = Vector3.Slerp(spine.position, flip[1].position, 0.005f * (10 - cont.distance_jump) * Time.deltaTime);
		}
		else DefPelvis(20);
	}
}

public virtual void Landing(float speed) {
		// Lifts the pelvis 0.2 in x and y and the spine 0.7 in y above rest.
		pelvis.localPosition = Vector3.Slerp(pelvis.localPosition, new Vector3(defPelvis.x + 0.2f, defPelvis.y + 0.2f, defPelvis.z), speed * Time.deltaTime);
		spine.localPosition = Vector3.Slerp(spine.localPosition, new Vector3(defSpine.x, defSpine.y + 0.7f, defSpine.z), speed * Time.deltaTime);
}


public virtual void DefPelvis(float speed) {
	// eulerAngles.x lies in 0..360. A pitch between 0 and 75 moves the pelvis by pitch / 220 in x,
	// so 44 gives 0.2.
	if (!(cont.rbody.localRotation.eulerAngles.x <= 0) && !(cont.rbody.localRotation.eulerAngles.x >= 75)) {
			pelvis.localPosition = Vector3.Slerp(pelvis.localPosition, new Vector3(defPelvis.x + cont.rbody.localRotation.eulerAngles.x / 220, defPelvis.y, defPelvis.z), speed * Time.deltaTime);
			spine.localPosition = Vector3.Slerp(spine.localPosition, new Vector3(defSpine.x, defSpine.y, defSpine.z), 1 * Time.deltaTime);
		}
		else if (!(cont.rbody.localRotation.eulerAngles.x <= 180) && !(cont.rbody.localRotation.eulerAngles.x <= -55)) {
			// Above 180 the pitch is taken as 360 - x: at 330 the pelvis moves -0.15 in x and +0.1
			// in y, and the spine moves -0.1 in x.
			pelvis.localPosition = Vector3.Slerp(pelvis.localPosition, new Vector3(defPelvis.x - (360 - cont.rbody.localRotation.eulerAngles.x) / 200 , defPelvis.y + (360 - cont.rbody.localRotation.eulerAngles.x) / 300, defPelvis.z), speed * Time.deltaTime);
			spine.localPosition = Vector3.Slerp(spine.localPosition, new Vector3(defSpine.x - (360 - cont.rbody.localRotation.eulerAngles.x) / 300, defSpine.y, defSpine.z), speed * Time.deltaTime);
		}
		else
			spine.localPosition = Vector3.Slerp(spine.localPosition, new Vector3(defSpine.x, defSpine.y, defSpine.z), 1 * Time.deltaTime);
}
	
	public virtual void Main () {}
}
