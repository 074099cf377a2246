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
}
