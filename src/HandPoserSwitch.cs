/*
 * Blends the rider's hand poses by trick. Each TargetPoser drives the two shared HandPosers and
 * fades a hand's weight from 0 toward 1 whenever that hand's pose name changes. While the rear
 * wheel is up or the run has not started, HandPoserSwitch picks a TargetPoser per hand each frame;
 * on the ground it clears all names so the next pick fades in again.
 */
using RootMotion.FinalIK;
using UnityEngine;

[System.Serializable]
public class TargetPoser {
	public HandPoser right;
	public HandPoser left;
	
	public Transform rightTarget;
	public Transform leftTarget;
	
	public float speed;
		
	public virtual void R(string nameTrick, float s) {
			// Index 0 is the right hand and 1 the left. A new name after a pose has started drops
			// the state to 0, so the next block zeroes the weight and later calls fade it in.
			if (name[0] != nameTrick && poseState[0] == 1)
				poseState[0] = 0;
			
			name[0] = nameTrick;
			
			if (poseState[0] == 0) {
				right.weight = 0;
				poseState[0] = 1;
			}
			else {
				right.poseRoot = rightTarget;
				// With s = 3 and a 0.02 s frame, t is 0.06, so the weight goes 0, 0.06, 0.1164.
				right.weight = Mathf.Lerp(right.weight, 1, s * Time.deltaTime);
			}
	}
	
	public virtual void L(string nameTrick, float s) {
			if (name[1] != nameTrick && poseState[1] == 1)
				poseState[1] = 0;
						
			name[1] = nameTrick;
			
			
			if (poseState[1] == 0) {
				left.weight = 0;
				poseState[1] = 1;
			}
			else {
				left.poseRoot = leftTarget;
				left.weight = Mathf.Lerp(left.weight, 1, s * Time.deltaTime);
			}
		}
						
	private int[] poseState = new int[2];
	private string[] name = new string[] { string.Empty, string.Empty };
	
	/// <summary>
	/// poseState is kept, so any next name differs from the empty one and restarts the fade from 0.
	/// </summary>
	public virtual void NullB() {
		name[0] = string.Empty;
		name[1] = string.Empty;
	}
}

public class HandPoserSwitch : MonoBehaviour {
	public ControllerStates cont;
	public HandPoser right;
	public HandPoser left;
	
	public TargetPoser def;
	public TargetPoser open;
	
	public TargetPoser tobogann;	
	
	public TargetPoser tabletop;
	
	
	/// <summary>
	/// All four TargetPosers share one HandPoser pair, so whichever is called last in a frame sets
	/// poseRoot.
	/// </summary>
	public virtual void Start() {
		def.right = right;
		def.left = left;
		open.right = right;
		open.left = left;
		tobogann.right = right;
		tobogann.left = left;
		tabletop.right = right;
		tabletop.left = left;
		
		// The first pair zeroes both weights, and the two later pairs each lerp them once toward
		// 1.
		def.R("def", 3);
		def.L("def", 3);
		def.R("def", 3);
		def.L("def", 3);
		def.R("def", 3);
		def.L("def", 3);
	}
	         
	public virtual void Update () {
	if (!cont.RGround || !cont.START) {
		if (cont.tr.trick == 60 || cont.tr.trick == 50) {
				if (cont.standLeg == 1) {
				def.L("def", 5);
				tobogann.R("tobogann", 1 * cont.tr.tobogann.speed);
			}
			else {
				def.R("def", 5);
				tobogann.L("tobogann", 1 * cont.tr.tobogann.speed);
			}
		}
		else if (cont.tr.trick == 20) {
			open.R("open", 1);
			def.L("def", 3);
		}
		else if (cont.tr.trick == 22) {
			tobogann.L("tobogann", 1 * cont.tr.superman.speed);
			tobogann.R("tobogann", 1 * cont.tr.superman.speed);
		}
		else if (cont.tr.trick == 10 || cont.tr.trick == 11) {
			if (cont.standLeg == 1)
				tabletop.R("tabletop", 1 * cont.tr.tabletop.speed);
			else
				tabletop.L("tabletop", 1 * cont.tr.tabletop.speed);
		}
  		else if ( cont.num_trick == 0 && cont.tr.trick == 0 && cont.tr.def.IK.solvers.leftHand.IKPositionWeight > 0.7f 
  					|| (cont.tr.trick == 16 || cont.tr.trick == 14 || cont.tr.trick == 15 
  								|| cont.tr.trick == 2 || cont.tr.trick == 3 || cont.tr.trick == 7 || cont.num_trick == 9 || cont.num_trick == 12
  								|| cont.tr.trick == 19 && cont.tr.partNothingFront == 2)) {
			def.R("def", 3); 
			def.L("def", 3); 
  		}
		else {
			open.R("open", 3);
			open.L("open", 3);
		}
	}
	else {
		def.NullB();
		open.NullB();
		tobogann.NullB();
		tabletop.NullB();
	}
}
	
	public virtual void Main () {}
}
