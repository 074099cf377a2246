/*
 * Two serializable records: Data holds one frame of bike wheel, speed, fork and pose values, and
 * DataCam holds a camera pose.
 */
using UnityEngine;


[System.Serializable]
public class Data
{
	public int trigger;
	public int WheelFGround, WheelRGround;
	public float WheelFrpm, WheelRrpm;
	public Vector3 velocity;
	public int ride;
	public float forkRotZ;
	public Vector3 bikePos, bikeRot;
}


[System.Serializable]
public class DataCam
{
	public Vector3 pos;
	public Vector3 rot;
}
