/*
 * Plays a one-shot sound each time the trick number read from cont.tr changes, and maps each
 * listed trick number to one entry of trickClip.
 */
using UnityEngine;

public class AudioTrick : MonoBehaviour {
	public ControllerStates cont;
	public AudioSource source;
	public AudioClip[] trickClip;
	public int lastTrick;
	// Update is called once per frame
	public virtual void Update () {
	// Comparing with lastTrick makes a clip play once per change rather than on every frame that
	// the trick value holds.
	if (cont.tr.trick != lastTrick)
	{
	switch(cont.tr.trick)
	{
	case 1:
	source.PlayOneShot(trickClip[0], 1);
	break;
	case 3:
	source.PlayOneShot(trickClip[1], 1);
	break;
	case 5:
	source.PlayOneShot(trickClip[2], 1);
	break;
	// 51 shares clip index 2 with 5, and 61 shares index 3 with 6. Numbers not listed play
	// nothing.
	case 51:
	source.PlayOneShot(trickClip[2], 1);
	break;
	case 6:
	source.PlayOneShot(trickClip[3], 1);
	break;
	case 61:
	source.PlayOneShot(trickClip[3], 1);
	break;
	case 7:
	source.PlayOneShot(trickClip[4], 1);
	break;
	case 9:
	source.PlayOneShot(trickClip[5], 1);
	break;
	case 10:
	source.PlayOneShot(trickClip[6], 1);
	break;
	case 11:
	source.PlayOneShot(trickClip[7], 1);
	break;
	case 12:
	source.PlayOneShot(trickClip[8], 1);
	break;
	case 13:
	source.PlayOneShot(trickClip[9], 1);
	break;
	case 14:
	source.PlayOneShot(trickClip[10], 1);
	break;
	case 15:
	source.PlayOneShot(trickClip[11], 1);
	break;
	case 16:
	source.PlayOneShot(trickClip[12], 1);
	break;
	case 50:
	source.PlayOneShot(trickClip[13], 1);
	break;
	case 60:
	source.PlayOneShot(trickClip[14], 1);
	break;
	
	}
	// This is stored even for unlisted numbers, so a later return to a listed number still plays
	// its clip. Case 60 needs trickClip to hold at least 15 entries.
	lastTrick = cont.tr.trick;
	}	
	
	}
}
