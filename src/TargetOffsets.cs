/*
 * Holds a left-hand position and rotation offset pair that is serialized, so it can be set in the
 * inspector.
 */
using UnityEngine;

[System.Serializable]
public class TargetOffset {
	public Vector3 posOffset;
	public Vector3 rotOffset;
}

public class TargetOffsets : MonoBehaviour {
	public TargetOffset leftHand;
}
