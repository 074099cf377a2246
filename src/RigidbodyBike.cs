/*
 * Spins the wheel meshes while the run is started. It uses the live wheel rpm, or the rpm recorded
 * for the current frame when Wrap is set. It also samples device tilt while a wheel is grounded.
 */
using UnityEngine;
[System.Serializable]
public class RigidbodyBike : MonoBehaviour {
	public ControllerStates cont;

	public Transform WFmesh;
	public Transform WRmesh;
	public Transform fork;
	public Vector3 startVelocity;
	private float rot_z;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(cont.START == true){
			rotateWheel();
		}
		// With both wheels off the ground and the run started, the tilt sample below is skipped.
		if(!cont.FGround && !cont.RGround && cont.START == true){
			return;
		}
		if(cont.RGround || cont.FGround){
			// Spin states 10 and 11 keep the previous tilt value.
			if(cont.num_spin != 10 && cont.num_spin != 11){
				rot_z = Input.acceleration.z;
			}
		}
	}

	public virtual void SusDistance(){
		if(cont.trigger == 11){
			// A step of 10 reaches the target in one call, so this sets 0.1 or 0.082 outright.
			cont.WheelF.suspensionDistance = Mathf.MoveTowards (cont.WheelF.suspensionDistance,  0.1f,  10f);
			cont.WheelR.suspensionDistance = Mathf.MoveTowards (cont.WheelR.suspensionDistance,  0.1f,  10f);
		}else{
		cont.WheelF.suspensionDistance = Mathf.MoveTowards (cont.WheelF.suspensionDistance, 0.082f,  10f);
		cont.WheelR.suspensionDistance = Mathf.MoveTowards (cont.WheelR.suspensionDistance, 0.082f,  10f);
		}
	}
	
	public virtual void rotateWheel(){
		
		if(cont.Wrap == false){
			// Multiplying rpm by 6 gives degrees per second (360 / 60); 100 rpm turns the mesh 600
			// degrees each second.
			WRmesh.Rotate(0, 0, cont.WheelR.rpm * 6 * Time.deltaTime);
			WFmesh.Rotate(0, 0, cont.WheelF.rpm * 6 * Time.deltaTime);}else{
			WRmesh.Rotate(0, 0, cont.Parse.result[cont.currentFrame].WheelRrpm * 6 * Time.deltaTime);
			WFmesh.Rotate(0, 0, cont.Parse.result[cont.currentFrame].WheelFrpm * 6 * Time.deltaTime);
			}
	}
}
