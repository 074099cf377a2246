/*
 * Enables the button at start only when some network is reachable. It is not rechecked later.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIDisableWithOutNet : MonoBehaviour
{
//Inspector
public Button btn;
//End

public void Start () 
{
	if(Application.internetReachability != NetworkReachability.NotReachable)
		btn.interactable = true;
	else
		btn.interactable = false;
}
}
