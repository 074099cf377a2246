/*
 * Counts the second-chance interval down each frame and shows the crashed window once it reaches
 * zero. Whenever the rounded number changes, the old number is copied to the animated text. The
 * gold button needs at least 2 gold, and the ads button needs some network reachability.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UISecondChanseTrain : MonoBehaviour {
	
	public Text txt; 
	public Text animTxt;
	public GameObject animObj;
	public float interval = 10;
	
	public GameObject crashedWindow;
	
	public Button btnGold;
	public Button btnAds;
	
	public void Start(){
		if(Player.gold<2)
			btnGold.interactable=false;
		btnAds.interactable=false;
		if(Application.internetReachability != NetworkReachability.NotReachable) 
			btnAds.interactable=true;
	}
    
    public void Update(){
    	
    	interval-=Time.deltaTime;
    	if(interval <= 0) {	   	
            crashedWindow.SetActive(true);
        }
		// txt must already hold an integer before the first frame, because it is parsed before it
		// is first written.
		if(int.Parse(txt.text) != Mathf.RoundToInt(interval))  {
            animTxt.text = txt.text;
	       	animObj.SetActive(true);
	      }
	      
    	txt.text = ""+Mathf.RoundToInt(interval);
    	
    }
}
