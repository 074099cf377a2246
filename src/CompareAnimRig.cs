/*
 * When disabled, copies each animated bone's local rotation onto the IK bone at the same index.
 */
using UnityEngine;

[System.Serializable]
public class CompareAnimRig : MonoBehaviour 
{
	public Transform[] animPose;
	public Transform[] ikPose;
	
	public virtual void OnDisable()
	{
		for (int i=0 ; i<animPose.Length ; i++)
		{
			ikPose[i].localRotation = animPose[i].localRotation;
		}  	
	}

}
