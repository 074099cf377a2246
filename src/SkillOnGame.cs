using UnityEngine;

/// <summary>
/// The player's skill in each trick; 0 locks the trick.
/// </summary>
public class SkillOnGame : MonoBehaviour {
	public int flip, threesixty, flatspin, xup, barspin, nohand, tailwhip, superman, tobogann, tuck_no_hand, cliffhanger,
		nacnac, tabletop, unturn, nothing, decade, nfcancan, turndown, cancan, grizzly, bikeflip, nothingfront, tiregrab;
}
