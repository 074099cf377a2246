using UnityEngine;
using RootMotion.FinalIK;

/// <summary>
/// The settings of one trick: its energy cost and its speed.
/// </summary>
[System.Serializable]
public class TrickSetting {
	public float energy;
	public float speed = 1;
}

[System.Serializable]
public class TrickIK : TrickSetting {
	public BipedIK IK;
}

[System.Serializable]
public class TrickPelvis : TrickSetting {
	public Transform pelvis;
}

/// <summary>
/// The bike's tricks and spins. A trick that ControllerStates sets in num_trick plays for 1/speed
/// seconds; a spin set in num_spin turns the bike in the air until its angle is done.
/// </summary>
public class Trick : MonoBehaviour {
	public TrickSetting flip, frontflip, spin, xup, barspin, no_hand, tailwhip, superman, tobogann, tuck_no_hand,
		cliffhanger, nacnac, tabletop, unturn, nothing, decade, nfcancan, turndown, cancan, grizzly, bikeflip, nothingfront, tiregrab;
	public TrickIK def;
	public TrickPelvis manual1, nosemanual1;
	public BipedIK IK2;
	public Transform fork;
	public int partNothingFront;
	public bool firstJump;
	public bool defPoseForTrick = true;
	public int trick;

	private ControllerStates cont;
	private float startTrick, timeTrick;
	private bool turning;
	private float turnLeft;

	public virtual void Start () {
		cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
	}

	/// <summary>
	/// The setting of a num_trick value as ControllerStates.tricks sets it, null for others.
	/// </summary>
	TrickSetting Setting (int num) {
		TrickSetting[] byNum = {null, xup, barspin, no_hand, tailwhip, superman, tobogann, tuck_no_hand, nacnac, cliffhanger,
			tabletop, unturn, nothing, decade, nfcancan, turndown, cancan, grizzly, bikeflip, nothingfront, tiregrab, barspin, superman};
		if (num == 41) return tailwhip;
		return num > 0 && num < byNum.Length ? byNum[num] : null;
	}

	public virtual void Update () {
		// A held trick starts again when it ends, while its energy lasts; its cost is taken at
		// the start.
		TrickSetting s = Setting(cont.num_trick);
		if (trick == 0 && s != null && s.energy <= cont.E.difEnergy) {
			trick = cont.num_trick;
			cont.E.difEnergy -= s.energy;
			startTrick = Time.time;
			timeTrick = 1 / s.speed;
		}
		else if (trick != 0 && Time.time - startTrick >= timeTrick)
			trick = 0;
		// The nothing front lets go of the bars in its first half and takes them back in its second.
		partNothingFront = trick != 19 ? 0 : Time.time - startTrick < timeTrick / 2 ? 1 : 2;
		defPoseForTrick = trick == 0;
		// A manual drops the pelvis weight to 0; it comes back over a second.
		IK2.solvers.pelvis.positionWeight = Mathf.MoveTowards(IK2.solvers.pelvis.positionWeight, 1, Time.deltaTime);
	}

	public virtual void FixedUpdate () {
		if (cont.FGround || cont.RGround) {
			// Landing before the turn is done is a crash; a landed spin is cleared for the next jump.
			if (turning) {
				if (turnLeft > 0) cont.dead.death = true;
				cont.num_spin = 0;
			}
			turning = false;
			turnLeft = 0;
			return;
		}
		firstJump = true;
		bool flipSpin = cont.num_spin == 10 || cont.num_spin == 11 || cont.num_spin == 100 || cont.num_spin == 110;
		if (cont.num_spin != 0 && !turning) {
			turning = true;
			turnLeft = Mathf.Abs(flipSpin ? cont.angle_spin_v : cont.angle_spin_h);
			cont.E.difEnergy -= (cont.num_spin == 10 || cont.num_spin == 100 ? flip : cont.num_spin == 11 || cont.num_spin == 110 ? frontflip : spin).energy;
		}
		if (turnLeft > 0) {
			float speed = flipSpin ? cont.speed_spin_v : cont.speed_spin_h;
			float step = Mathf.Min(Mathf.Abs(speed), turnLeft) * Mathf.Sign(speed);
			turnLeft -= Mathf.Abs(step);
			if (flipSpin) transform.Rotate(step, 0, 0);
			else transform.Rotate(0, step, 0);
		}
	}
}
