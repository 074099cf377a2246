/*
 * While J is held, sets one rotation or position axis on the objects named startNum through
 * endNum-1. The values are spread evenly, starting at startValue and moving toward finishValue.
 */
using UnityEngine;

public class SetPointsToTrace : MonoBehaviour {
	public bool rotation;
	public bool position;
	public int axis;
	public int startNum;
	public int endNum;
	public float startValue;
	public float finishValue;
	public Transform point;
	private float value = 0.0f;
	
	// Update is called once per frame
	public virtual void Update () {
	if(Input.GetKey(KeyCode.J)){
	value = startValue;
	// Covers endNum-startNum objects, leaving out endNum itself.
	for (int i=0; i<endNum-startNum;i++)
	{
		// Each numbered object must exist, since Find gives null and .transform then throws.
		point = GameObject.Find(""+(i+startNum)).transform;
		// Rotation wins if both flags are set. Axis 0, 1 and 2 select x, y and z.
		if (rotation)
		{
			if(axis==0)point.localRotation = Quaternion.Euler(value, point.localRotation.eulerAngles.y, point.localRotation.eulerAngles.z);
			else if(axis==1)point.localRotation = Quaternion.Euler(point.localRotation.eulerAngles.x, value, point.localRotation.eulerAngles.z);
			else if(axis==2)point.localRotation = Quaternion.Euler(point.localRotation.eulerAngles.x, point.localRotation.eulerAngles.y, value);
		}
		else if(position)
		{
			if(axis==0)point.position = new Vector3(value, point.position.y, point.position.z);
			if(axis==1)point.position = new Vector3(point.position.x, value, point.position.z);
			if(axis==2)point.position = new Vector3(point.position.x, point.position.y, value);
		}
		// Example: startNum 0, endNum 4, and values 0 to 100 give a step of 25, so the objects get
		// 0, 25, 50 and 75 and never finishValue itself.
		value += (finishValue-startValue)/(endNum-startNum);
	}
	}
	}
}
