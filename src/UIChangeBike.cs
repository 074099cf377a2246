/*
 * Drives a bike-selection screen in which an index into the bike array picks the shown bike. Each
 * change switches to one of four panels: owned, video unlock, VIP or purchase. It also updates the
 * name and price texts, the page indicator and the arrow buttons. The saved choice lives in the
 * "Bike" preference under a different numbering, which ArrayToPrefs and PrefsToArray translate.
 * Each frame, Update eases the camera rig toward the current bike's open or closed viewpoint, and
 * runs BuyBike when the ads component reports a finished ad while the video panel is shown.
 * OnDisable re-applies the saved bike, so browsing a locked bike does not persist.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

[System.Serializable]
public class UIChangeBike : MonoBehaviour
{

public itemBike[] bike;
public int curObject;
public GameObject openRect;
public GameObject closeVideoRect;
public GameObject closeRect;
public GameObject closeVIPRect;
public Text priceText;
public Text nameText;
public Transform rootIndicator;
public UnityAds ads;
public Button btnNext;
public Button btnPrev;
private Transform cam;

public void OnEnable()
{
	// When the first entry has no open viewpoint, the screen only applies the saved bike and then
	// disables itself, so the camera easing in Update does not run.
	if(bike[0].lookFromOpen == null)
	{
		ChangeBike(PrefsToArray(PlayerPrefs.GetInt("Bike")));
		UIChangeBike script = gameObject.GetComponent<UIChangeBike>();
		script.enabled = false;
	}
	else
		curObject = PrefsToArray(PlayerPrefs.GetInt("Bike"));
		
	// The camera's parent is moved, not the camera itself.
	cam = Camera.main.transform.parent;
}

public void NextBike()
{
	if(curObject + 1 < bike.Length)
		ChangeBike(curObject + 1);
}

public void PrevBike()
{
	if(curObject - 1 >= 0)
		ChangeBike(curObject - 1);
}

public void ReOpen()
{
	ChangeBike(curObject);
}

public void Update()
{
	// A true stateAd while the video panel is open counts as a watched ad. It is cleared first so
	// BuyBike does not repeat on the next frame.
	if(closeVideoRect.active && ads.stateAd)
	{
		ads.stateAd = false;
		closeVideoRect.transform.GetChild(0).gameObject.SetActive(true);
		BuyBike();
	}
	else if(PlayerPrefs.HasKey("AllBikes"))
	{
		// A pending "AllBikes" flag adds six article codes to the player's owned list. The flag is
		// then deleted so this runs once, and the panel is refreshed for the current bike.
		Player.addBArticle("20");
		Player.addBArticle("30");
		Player.addBArticle("40");
		Player.addBArticle("50");
		Player.addBArticle("60");
		Player.addBArticle("70");
		PlayerPrefs.DeleteKey("AllBikes");
		ChangeBike(curObject);
	}
	
	if(openRect.active)
	{
		// The blend factor is 0.05 * deltaTime * 90. At 60 fps that is 0.075, so the rig covers
		// 7.5% of the remaining distance each frame.
		cam.position = Vector3.Slerp(cam.position, bike[curObject].lookFromOpen.position, 0.05f * Time.deltaTime * 90);
		cam.rotation = Quaternion.Slerp(cam.rotation, bike[curObject].lookFromOpen.rotation, 0.05f * Time.deltaTime * 90);
	}
	else
	{
		cam.position = Vector3.Slerp(cam.position, bike[curObject].lookFromClose.position, 0.05f * Time.deltaTime * 90);
		cam.rotation = Quaternion.Slerp(cam.rotation, bike[curObject].lookFromClose.rotation, 0.05f * Time.deltaTime * 90);
	}
}

public void ChangeBike(int num)
{
	// Leaving another bike re-activates its deSelect object and hides its indicator child.
	// Reselecting the same index skips this.
	if(curObject != num)
	{
		bike[curObject].deSelect.SetActive(true);
		rootIndicator.GetChild(curObject).transform.GetChild(0).gameObject.SetActive(false);
	}
	
	bike[num].@object.SetActive(true);

	// Index 0 counts as owned regardless of its article. Each branch first enables child 0 of the
	// first other panel found active, then shows its own panel.
	if(Player.checkBArticle(bike[num].article) || num == 0)
	{
		if(closeRect.active)
			closeRect.transform.GetChild(0).gameObject.SetActive(true);
		else if(closeVIPRect.active)
			closeVIPRect.transform.GetChild(0).gameObject.SetActive(true);
		else if(closeVideoRect.active)
			closeVideoRect.transform.GetChild(0).gameObject.SetActive(true);
		
		openRect.SetActive(true);
		
		// Only owned bikes are saved, so a locked bike being browsed is never written to "Bike".
		PlayerPrefs.SetInt("Bike", ArrayToPrefs(num));
	}
	else if(bike[num].article == "20")
	{
		// Article "20" goes to the video panel and article "70" to the VIP panel. Any other locked
		// article shows the regular purchase panel.
		if(openRect.active)
			openRect.transform.GetChild(0).gameObject.SetActive(true);
		else if(closeRect.active)
			closeRect.transform.GetChild(0).gameObject.SetActive(true);
		else if(closeVIPRect.active)
			closeVIPRect.transform.GetChild(0).gameObject.SetActive(true);
		
		closeVideoRect.SetActive(true);
	}
	else if(bike[num].article == "70")
	{
		if(openRect.active)
			openRect.transform.GetChild(0).gameObject.SetActive(true);
		else if(closeRect.active)
			closeRect.transform.GetChild(0).gameObject.SetActive(true);
		else if(closeVideoRect.active)
			closeVideoRect.transform.GetChild(0).gameObject.SetActive(true);
		
		// The analytics event is sent each time the locked VIP bike is shown.
		Dictionary<string, object> userData = new Dictionary<string, object>();
			userData.Add("Open", 1);
			
		Analytics.CustomEvent("Open VIP bmx", userData);
		
		closeVIPRect.SetActive(true);
	}
	else 
	{
		if(openRect.active)
			openRect.transform.GetChild(0).gameObject.SetActive(true);
		else if(closeVideoRect.active)
			closeVideoRect.transform.GetChild(0).gameObject.SetActive(true);
		else if(closeVIPRect.active)
			closeVIPRect.transform.GetChild(0).gameObject.SetActive(true);
		
		closeRect.SetActive(true);
	}
		
	curObject = num;
	
	rootIndicator.GetChild(curObject).transform.GetChild(0).gameObject.SetActive(true);
	
	nameText.text = bike[curObject].name;
	priceText.text = bike[curObject].price + "";
	
	// With a single bike, the first check wins: Next is disabled and Prev stays enabled.
	if(curObject == bike.Length - 1)
	{
		btnNext.interactable = false;
		btnPrev.interactable = true;
	}
	else 
	{
		btnNext.interactable = true;
		
		if(curObject == 0)
			btnPrev.interactable = false;
		else
			btnPrev.interactable = true;
	}
}

public void BtnChangeBike(int num)
{
	ChangeBike(num);
}

public void BuyBike()
{
	// The price is charged in cash, and nothing changes on failure. On success the article is
	// recorded, and ChangeBike on the same index switches to the owned panel and saves the choice.
	if(Player.buyItemByCash(bike[curObject].price))
	{
		Player.addBArticle(bike[curObject].article);
		closeRect.transform.GetChild(0).gameObject.SetActive(true);
		
		ChangeBike(curObject);
	}
}

/// <summary>
/// Refreshes the current bike without adding any article itself.
/// </summary>
public void BuyAllBikes()
{
	closeRect.transform.GetChild(0).gameObject.SetActive(true);
	ChangeBike(curObject);
}

public void OnDisable()
{
	ChangeBike(PrefsToArray(PlayerPrefs.GetInt("Bike")));
}

/// <summary>
/// Index 0 is stored as 2 and index 1 as 1, and indices 2 to 6 are stored one higher. Any other
/// index gives 0.
/// </summary>
public int ArrayToPrefs(int num)
{
	switch(num)
	{
		case 0 : return 2;
		case 1 : return 1;
		case 2 : return 3;
		case 3 : return 4;
		case 4 : return 5;
		case 5 : return 6;
		case 6 : return 7;
	}
	
	return 0;
}

/// <summary>
/// Inverse of ArrayToPrefs: for example, stored 2 gives index 0 and stored 4 gives index 3. A
/// missing or unknown value, including GetInt's default 0, falls back to index 0.
/// </summary>
public int PrefsToArray(int num)
{
	switch(num)
	{
		case 2 : return 0;
		case 1 : return 1;
		case 3 : return 2;
		case 4 : return 3;
		case 5 : return 4;
		case 6 : return 5;
		case 7 : return 6;
	}
	
	return 0;
}
}
