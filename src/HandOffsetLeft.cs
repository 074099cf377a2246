/*
 * Once, on start, shifts this object by the left-hand offsets of the first TargetOffsets found:
 * the position first, then rotation one Euler axis at a time. Each axis step re-reads the rotation
 * written by the step before and adds the matching rotOffset component.
 */
using UnityEngine;

public class HandOffsetLeft : MonoBehaviour {
	private TargetOffsets targetOffset;
	
	public virtual void Start () {
		targetOffset = (TargetOffsets)FindObjectOfType (typeof(TargetOffsets));
		transform.position = this.transform.position + targetOffset.leftHand.posOffset;

		Quaternion rotation = transform.rotation;
		Vector3 euler = rotation.eulerAngles;
		euler.x = this.transform.rotation.eulerAngles.x + targetOffset.leftHand.rotOffset.x;
		rotation.eulerAngles = euler;
		transform.rotation = rotation;

		rotation = transform.rotation;
		euler = rotation.eulerAngles;
		euler.y = this.transform.rotation.eulerAngles.y + targetOffset.leftHand.rotOffset.y;
		rotation.eulerAngles = euler;
		transform.rotation = rotation;

		rotation = transform.rotation;
		euler = rotation.eulerAngles;
		euler.z = this.transform.rotation.eulerAngles.z + targetOffset.leftHand.rotOffset.z;
		rotation.eulerAngles = euler;
		transform.rotation = rotation;
	}
	
	public virtual void Main () {}
}
