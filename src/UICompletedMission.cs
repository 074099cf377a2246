using UnityEngine;

[System.Serializable]
public class UICompletedMission : MonoBehaviour 
{
public AnimManager open;
public AnimManager close;
private bool active;
private int frm;

public void FixedUpdate()
{
	if(active)
		frm ++;
		
	// The panel closes 70 fixed steps after Visual, which is 1.4 s at the default 0.02 s step.
	if(frm == 70)
	{
		close.Enable();
		active = false;
		frm = 0;
	}
}

public void Visual()
{
	// While the tutorial runs ("Tutor" 1), the popup is suppressed.
	if(PlayerPrefs.GetInt("Tutor") != 1)
	{
		active = true;
		open.Enable();
		frm = 0;
	}
}
}
