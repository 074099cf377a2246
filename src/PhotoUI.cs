/*
 * Switches the platform rotation script on and off by watching the state of the closeUI and openUI
 * animations.
 */
using UnityEngine;

public class PhotoUI : MonoBehaviour {
	public MobileScreenShots screenShot;
	public AnimManager closeUI;
	public AnimManager openUI;
	public GameObject rotatePlatformScript;
	bool ready;
	bool enable;
	public GameObject button;
	public GameObject closeBtn;
	void Update () {
		// While any of the first three closeUI animations is enabled, rotation is on and ready is
		// armed.
		if (closeUI.anim [0].enable || closeUI.anim [1].enable || closeUI.anim [2].enable){
			ready = true;
			rotatePlatformScript.SetActive (true);
		}
		else if (!openUI.anim [0].enable && ready && enable || Input.GetKey(KeyCode.Escape)) {
            if (enable)
			button.SetActive (false);
			rotatePlatformScript.SetActive (false);
			enable = false;
			ready = false;
		}
	}

	public void Enable (){
        enable = true;
		rotatePlatformScript.SetActive (false);
	}
}
