/*
 * On each frame, drives the hub audio from the rear wheel rpm of the current recorded frame,
 * passing rpm through the two curves.
 */
using UnityEngine;

public class SoundWheel : MonoBehaviour {
	public ControllerStates cont;
	public AudioSource HubSource;
	public AnimationCurve VolumeCurve;
	public AnimationCurve PitchCurve;
	
	public virtual void Start () {
	cont = GameObject.FindWithTag("GUI").GetComponent("ControllerStates") as ControllerStates;
	}
	public virtual void Update() {
	 PlaySound(cont.Parse.result[cont.currentFrame].WheelRrpm);
	 }
	public virtual void PlaySound (float rpm) {
     // The volume is the curve value scaled to 80 percent.
     HubSource.volume = VolumeCurve.Evaluate (rpm)*0.8f;
     // Pitch is multiplied by the time scale, so slowed playback lowers the pitch.
     HubSource.pitch = Time.timeScale * PitchCurve.Evaluate (rpm);
 }
}
