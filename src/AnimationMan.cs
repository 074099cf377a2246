using UnityEngine;

public class AnimationMan : MonoBehaviour {
	public ControllerStates cont;
	public AnimationClip hand;
	// Use this for initialization
	public virtual void Start () {
	GetComponent<Animation>().AddClip(hand, "and");
	}
	
	// Update is called once per frame
	public virtual void Update () {
	// Starts the added clip when num_trick is 7 and nothing is already playing, so it is not
	// restarted mid-play.
	if (cont.num_trick ==7 && !GetComponent<Animation>().isPlaying)GetComponent<Animation>().Play("and");
	}
}
