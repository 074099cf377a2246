/*
 * Drives the wheelie and nose-wheelie moves each frame from the shared controller state, with the
 * wheelie taking precedence. State 1 waits for the pelvis IK weight to reach 0.5. Next, the bike
 * is tipped around the rear or front wheel. A balance phase then jitters the rider's pelvis and
 * the bike toward random angles. Dropping the input returns the state to 0.
 */
using UnityEngine;

[System.Serializable]
public class m : MonoBehaviour {
	public ControllerStates cont;
	float startPos = 39.392f;
	public float speed;
	bool a;
	int i;
	public int difAngleManual;
	public int difAngle;
	public int iManual; 
	void Start () {
		cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
	}
	
	
	// Update is called once per frame
	void Update () {
		if(cont.manualState != 0){Manual();
		}else if(cont.noseManualState != 0){NoseManual();}
	}
	public virtual void Manual(){
		if(cont.manualState == 1 && cont.tr.IK2.solvers.pelvis.positionWeight < 0.5f){ cont.manualState = 1; speed = 0;}else{
		// Pitch above 340 or below 10 is near level, since the angle wraps at 360. While in that
		// range, speed eases toward 10 and lifts the bike backward at speed * 90 degrees per
		// second.
		if(cont.rbody.localRotation.eulerAngles.x > 340 || cont.rbody.localRotation.eulerAngles.x < 10){
			cont.manualState = 2;
			speed = Mathf.MoveTowards (speed, 10f, 9f * Time.deltaTime);
			cont.rbody.transform.RotateAround(cont.WheelR.transform.position, Vector3.right,-speed * 90 * Time.deltaTime);
				
			}
		else{
			cont.tr.manual1.pelvis.localRotation = Quaternion.Lerp(cont.tr.manual1.pelvis.localRotation, Quaternion.Euler(difAngleManual,cont.tr.manual1.pelvis.localRotation.eulerAngles.y,cont.tr.manual1.pelvis.localRotation.eulerAngles.z),0.1f); 
			iManual++;
			// Every 11 frames a new target is picked from -35 to -1. difAngle is the old target
			// minus the new one, so going from -10 to -30 gives 20. The bike then turns at 20 / 2
			// = 10 degrees per second, using integer division.
			if(iManual > 10){
				difAngle = difAngleManual;
				difAngleManual = Random.Range(-35, 0);
				difAngle = difAngle - difAngleManual;
				iManual = 0;
			}
			
			cont.rbody.transform.RotateAround(cont.WheelR.transform.position, Vector3.right, difAngle/2 * Time.deltaTime);
			// Holding X or the stick down keeps the wheelie only while the recorded pitch is at
			// most 30 or at least 350; otherwise the state falls to 0.
			if(Input.GetKey(KeyCode.X) || cont.L.JoystickPosition.y <= -0.9f){
				if(cont.Parse.result[cont.currentFrame].bikeRot.x <= 30 || cont.Parse.result[cont.currentFrame].bikeRot.x >= 350){
				return;}}
				cont.manualState = 0;}
		}
	
	}
	
	public virtual void NoseManual(){
		if(cont.noseManualState == 1 && cont.tr.IK2.solvers.pelvis.positionWeight < 0.5f){ cont.noseManualState = 1; speed = 0;}else{
		// Speed 11 marks that the nose wheelie has reached balance, so the lifting branch is not
		// entered again until the next nose wheelie starts from 0.
		if((cont.rbody.rotation.eulerAngles.x > 340 && speed != 11)  || (cont.rbody.rotation.eulerAngles.x < 40 && speed != 11)){
			cont.noseManualState = 2;
			// Lifts the bike forward around the front wheel at speed * 60 degrees per second.
			// Without Z or the stick up, the state drops to 0 right away.
			speed = Mathf.MoveTowards (speed, 10f, 9f * Time.deltaTime);
			cont.rbody.transform.RotateAround(cont.WheelF.transform.position, Vector3.right, speed * 60 * Time.deltaTime);	
			
			if(Input.GetKey(KeyCode.Z)){}
			else{
				if(cont.L.JoystickPosition.y >= 0.9f){
				}else{
				cont.noseManualState = 0;
				}
			}
			}
		else{
			speed = 11;
			cont.tr.nosemanual1.pelvis.localRotation = Quaternion.Lerp(cont.tr.nosemanual1.pelvis.localRotation, Quaternion.Euler(difAngleManual,cont.tr.nosemanual1.pelvis.localRotation.eulerAngles.y,cont.tr.nosemanual1.pelvis.localRotation.eulerAngles.z),0.1f); 
			iManual++;
			if(iManual > 10){
				difAngle = difAngleManual;
				// Targets range from -90 to -1, and the turn is difAngle / 5 with integer
				// division, so differences below 5 do not move the bike.
				difAngleManual = Random.Range(-90, 0);
				difAngle = difAngle - difAngleManual;
				iManual = 0;
			}
			cont.rbody.transform.RotateAround(cont.WheelF.transform.position, Vector3.right, difAngle/5 * Time.deltaTime);
			if(Input.GetKey(KeyCode.Z)){}
			else{
				if(cont.L.JoystickPosition.y >= 0.9f){
				}else{
				cont.noseManualState = 0;
				}
			}}
		}	
	}
}
