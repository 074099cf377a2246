using UnityEngine;

public class ScreenShot : MonoBehaviour {
	int i = 0;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		// Captures on every frame Shift is held, at four times screen resolution, into a folder
		// named Screenshot.
		if (Input.GetKey(KeyCode.LeftShift))
		{
			Application.CaptureScreenshot("Screenshot/KingOfDirt_ScreenShot_"+ i + ".png", 4);
			i++;
		}
	}
	public virtual void ScreenShotMobile(){
	
	}
	
}
