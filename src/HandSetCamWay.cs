/*
 * Places a camera marker at the parsed camera frame whose index is this object's name. While U is
 * held, it writes the marker's current position and Euler rotation back into that frame.
 */
using UnityEngine;

public class HandSetCamWay : MonoBehaviour {
	HandSetData HSD;
	public int CurrentFrame;
	public Vector3 camPos;
	public Vector3 camRot;
	// Use this for initialization
	public virtual void Start () {
	HSD =GameObject.FindWithTag("GUI").GetComponent("HandSetData") as HandSetData;
	// The name must be an integer index, and HandSetData names each spawned camera marker this
	// way.
	CurrentFrame = int.Parse(gameObject.name);
	camPos = HSD.Parse.resultCam[CurrentFrame].pos;
	camRot = HSD.Parse.resultCam[CurrentFrame].rot;
	transform.position = camPos;
	transform.rotation = Quaternion.Euler(camRot.x, camRot.y, camRot.z);
	}

	// Update is called once per frame
	public virtual void Update () {
	if(Input.GetKey(KeyCode.U)){
	HSD.Parse.resultCam[CurrentFrame].pos = transform.position;
	// Written on every frame the key is down, so moving or rotating the marker is saved only while
	// U is held.
	HSD.Parse.resultCam[CurrentFrame].rot = new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
	}
	
	}

}
