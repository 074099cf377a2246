/*
 * Holds pause objects and a controller reference, but its application-pause handler has an empty
 * body.
 */
using UnityEngine;

[System.Serializable]
public class PauseGame : MonoBehaviour {
	public GameObject[] pauseObjects;
	public ControllerStates cont;

	public virtual void OnApplicationPause () {
	}
}
