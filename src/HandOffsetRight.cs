/*
 * Declares a private TargetOffsets field and an empty Main; nothing runs.
 */
using UnityEngine;

public class HandOffsetRight : MonoBehaviour {
	private TargetOffsets targetOffset;

	public virtual void Main () {}
}
