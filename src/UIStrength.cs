/*
 * Shows bike strength as up to eight segments, one for each 12.5 points, and starts a timed repair
 * through UITimer that lasts longer the more strength is missing. The object destroys itself when
 * NoRepair holds the encrypted "yes".
 */
using UnityEngine;

 

[System.Serializable]
public class UIStrength : MonoBehaviour {
	
	 
	public GameObject[] line_elements;
	public GameObject repair_btn;
	public GameObject timer_panel;

	// Use this for initialization
	public void Start () {
		if(PlayerPrefs.GetString("NoRepair") == Crypt.Encrypt("yes")){
			Destroy(gameObject);
		}
	}
	
	public void CheckIAP(){
		if(PlayerPrefs.GetString("NoRepair") == Crypt.Encrypt("yes")){
			Destroy(gameObject);
		}
	}
	public void repair(){
		repair_btn.active = false;
		timer_panel.active = true;
		// Wait time is 3.6 seconds per cash unit of repair cost before the 0.85 discount; strength
		// 40 gives 666.67 * 3.6 = 2400 seconds.
		float strength = float.Parse(Player.GetCurrentStrength()+"");
		float curBikeStrength = (float)(strength/100)%0.5f+0.5f;
		float interval = ((100 - Player.GetCurrentStrength())*10/curBikeStrength)*3.6f  ; //sec
		
		
		(timer_panel.GetComponent<UITimer>() as UITimer).startTimer((int)interval);
		
	}
	
	public void goldFast(){
		}
	
	// Update is called once per frame
	public void Update () {
	// Strength 100 gives 8 segments and hides the repair button, while 50 gives 4.
	float fCurrenct = Mathf.Floor(float.Parse(Player.GetCurrentStrength()+"")/12.5f);
	
	if(repair_btn != null)
		if(fCurrenct != 8 && Application.loadedLevel == 1 && !(timer_panel.GetComponent<UITimer>() as UITimer).active)
			repair_btn.active = true;
		else
			repair_btn.active = false;
	
		for(int i = 0; i!= line_elements.Length; i++)
			line_elements[i].active = false;
			
		for(int i = 0; i<fCurrenct;i++ ){
				line_elements[i].active = true;
		
		
		}
	}
}
