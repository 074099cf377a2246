/*
 * Prices a repair from the bike's current strength and eases a fill bar toward 10% plus 90% of
 * that strength. Repair charges the price parsed back from the label, so CostRepair must run
 * first; OnEnable and each successful repair refresh it.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIRepair : MonoBehaviour {
	
	public Button btn;
	public Text costRepair;
	public Image fillIndicator;
	public  GameObject disableAnimWindow;
	
	public void OnEnable(){
    	CostRepair();
    }
	
	public void Update(){
		fillIndicator.fillAmount = Mathf.Lerp(fillIndicator.fillAmount,(0.1f + 0.9f*Player.GetCurrentStrength()/100),5*Time.deltaTime);
	}
	
	public void CostRepair(){
		float strength = Player.GetCurrentStrength();
		// Strength 40 gives a factor 0.4 % 0.5 + 0.5 = 0.9, so the cost is 60*10/0.9*0.85 =
		// 566.67, shown as 567. Full strength shows "0", which disables the button.
		float curBikeStrength = (float)(strength/100)%0.5f+0.5f;
		costRepair.text = "" + Mathf.RoundToInt((100 - Player.GetCurrentStrength())*10/curBikeStrength*0.85f);
		if(costRepair.text == "0")
			btn.interactable=false;
		else
			btn.interactable=true;	
	}
	
	public void Repair(){
		if(Player.buyItemByCash(int.Parse(costRepair.text))){
			Player.buyItemByCash(0);
			Player.changeBikeStatus((-100 + Player.GetCurrentStrength()));
			if(disableAnimWindow)
				disableAnimWindow.SetActive(true);
			CostRepair(); //re count cost
		}
		
	}
}
