/*
 * Lets an editor adjust one recorded bike frame. On start it copies that frame's values from the
 * parsed data into public fields and moves this marker to the recorded pose. While U is held, it
 * writes the fields and the marker's current transform back into the same frame. The frame index
 * comes from the object's name, which HandSetData sets.
 */
using UnityEngine;

public class HandSetWaypoints : MonoBehaviour {
	HandSetData HSD;
	public int CurrentFrame;
	public int trigger;
	public int WheelFGround;
	public int WheelRGround;
	public float WheelFrpm;
	public float WheelRrpm;
	public Vector3 velocity;
	public int ride;
	public float forkRotZ;
	public Vector3 bikePos;
	public Vector3  bikeRot;

	// Use this for initialization
	public virtual void Start () {
	HSD =GameObject.FindWithTag("GUI").GetComponent("HandSetData") as HandSetData;
	// int.Parse throws if the name is not a number.
	CurrentFrame = int.Parse(gameObject.name);
	trigger = HSD.Parse.result[CurrentFrame].trigger;
	WheelFGround = HSD.Parse.result[CurrentFrame].WheelFGround;
	WheelRGround = HSD.Parse.result[CurrentFrame].WheelRGround;
	WheelFrpm = HSD.Parse.result[CurrentFrame].WheelFrpm;
	WheelRrpm = HSD.Parse.result[CurrentFrame].WheelRrpm;
	velocity = HSD.Parse.result[CurrentFrame].velocity;
	ride = HSD.Parse.result[CurrentFrame].ride;
	forkRotZ = HSD.Parse.result[CurrentFrame].forkRotZ;
	bikePos = HSD.Parse.result[CurrentFrame].bikePos;
	bikeRot = HSD.Parse.result[CurrentFrame].bikeRot;
	transform.position = bikePos;
	transform.rotation = Quaternion.Euler(bikeRot.x, bikeRot.y, bikeRot.z);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	// Written on every frame the key is down, so edits to the fields or to the transform are saved
	// only while U is held.
	if(Input.GetKey(KeyCode.U)){
	HSD.Parse.result[CurrentFrame].trigger = trigger;
	HSD.Parse.result[CurrentFrame].WheelFGround = WheelFGround;
	HSD.Parse.result[CurrentFrame].WheelRGround = WheelRGround;
	HSD.Parse.result[CurrentFrame].WheelFrpm = WheelFrpm;
	HSD.Parse.result[CurrentFrame].WheelRrpm = WheelRrpm;
	HSD.Parse.result[CurrentFrame].velocity = velocity;
	HSD.Parse.result[CurrentFrame].ride = ride;
	HSD.Parse.result[CurrentFrame].forkRotZ = forkRotZ;
	// Position and rotation are taken from the transform rather than from bikePos and bikeRot, so
	// moving the marker is what changes the stored pose.
	HSD.Parse.result[CurrentFrame].bikePos = transform.position;
	HSD.Parse.result[CurrentFrame].bikeRot = new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
	}
	}

}
