/*
 * When any collider enters this trigger, replays the bike source's own clip through the
 * ControllerStates found on the object tagged GUI.
 */
using UnityEngine;

public class AudioTrigger : MonoBehaviour {
	
	// Use this for initialization
	private ControllerStates cont;
	public virtual void Start () {
	// cont is only set here, so Start must run before a trigger can fire.
	cont = GameObject.FindWithTag("GUI").GetComponent("ControllerStates") as ControllerStates;
	}
	
	public virtual void OnTriggerEnter (Collider bike) {
		if (cont.audiocont.bikeSource!=null)
		cont.audiocont.bikeSource.PlayOneShot(cont.audiocont.bikeSource.clip, 1);
	}
}
