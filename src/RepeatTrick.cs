/*
 * Restarts playback of the recorded run from frame 0. PlayRepeat rewinds the shared
 * ControllerStates counters, hides the score, energy and input widgets, puts the camera and bike
 * at the first recorded pose, and then flags the replay.
 */
using UnityEngine;

[System.Serializable]
public class RepeatTrick : MonoBehaviour {
	private ControllerStates cont;
	public GameObject typeControl;
	// Use this for initialization
	void Start () {
		// The controller is found on the object tagged GUI, so calling PlayRepeat before Start has
		// run would dereference a null cont.
		cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
	}
	
	public virtual void PlayRepeat(){
		cont.FixedFrame = 0;
		cont.currentFrame = 0;
		cont.trigger = 0;
		cont.GOBStartFrame = 0;
		Score score = (Score)((GameObject)cont.gameObject).gameObject.GetComponent("Score");
		score.scre.transform.gameObject.SetActive(false);
		score.text.transform.gameObject.SetActive(false);
		score.comboText.transform.gameObject.SetActive(false);
		GameObject energy = GameObject.Find("Energy");
		energy.SetActive(false);
		cont.E.difEnergy = 100;
		cont.START = false;
		// currentFrame was set to 0 above, so these reads take the first recorded camera and bike
		// pose.
		cont.camView.position = cont.Parse.resultCam[cont.currentFrame].pos;
		cont.camView.rotation = Quaternion.Euler(cont.Parse.resultCam[cont.currentFrame].rot.x,cont.Parse.resultCam[cont.currentFrame].rot.y,cont.Parse.resultCam[cont.currentFrame].rot.z);
		cont.rbody.transform.rotation = Quaternion.Euler(cont.Parse.result[cont.currentFrame].bikeRot.x,cont.Parse.result[cont.currentFrame].bikeRot.y,cont.Parse.result[cont.currentFrame].bikeRot.z);
		cont.rbody.transform.position = cont.Parse.result[cont.currentFrame].bikePos;
		cont.START = true;
		cont.pause = false;
		cont.R.gameObject.SetActive(false);
		cont.L.gameObject.SetActive(false);
		typeControl.SetActive(false);
		cont.dead.enabled = false;
		cont.GOBRepeat = true;
	}
}
