/*
 * Fades the centre markers of the right and left on-screen joysticks in or out each frame,
 * depending on where each stick sits.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ChangeJoystick : MonoBehaviour
{
 public ControllerStates cont;
 public Image trickObjJoy;
 public Image spinObjJoy;
 public Image centerJoyRight;
 public Image centerJoyLeft;
 public GameObject threeType;
 public GameObject twoType;
 public GameObject typeCheck;
	
	// Update is called once per frame
	public virtual void Update()
	{
	 // The right marker fades out when either stick axis is exactly 0 or either axis is above
	 // 1.05, and fades in otherwise. Alpha moves by at most 10*deltaTime per frame, so a full fade
	 // takes about 0.1 s. Negative positions are not tested against a bound.
	 if (cont.R.JoystickPosition.y==0 || cont.R.JoystickPosition.x==0 ||
	    cont.R.JoystickPosition.y>1.05f || cont.R.JoystickPosition.x>1.05f)
	    {
	     centerJoyRight.color = new Color(centerJoyRight.color.r, centerJoyRight.color.g, centerJoyRight.color.b, 
	     Mathf.MoveTowards(centerJoyRight.color.a, 0,10*Time.deltaTime));
	    }
	    else 
	     {
	      centerJoyRight.color = new Color(centerJoyRight.color.r, centerJoyRight.color.g, centerJoyRight.color.b, 
	      Mathf.MoveTowards(centerJoyRight.color.a, 1,10*Time.deltaTime));
	     }
	 // Same rule for the left stick and its marker, applied on its own.
	 if (cont.L.JoystickPosition.y==0 || cont.L.JoystickPosition.x==0 ||
	    cont.L.JoystickPosition.y>1.05f || cont.L.JoystickPosition.x>1.05f)
	    {
	     centerJoyLeft.color = new Color(centerJoyLeft.color.r, centerJoyLeft.color.g, centerJoyLeft.color.b, 
	     Mathf.MoveTowards(centerJoyLeft.color.a, 0,10*Time.deltaTime));
	    }
	    else 
	    {
	     centerJoyLeft.color = new Color(centerJoyLeft.color.r, centerJoyLeft.color.g, centerJoyLeft.color.b, 
	     Mathf.MoveTowards(centerJoyLeft.color.a, 1,10*Time.deltaTime));
	    }
	 }
}
