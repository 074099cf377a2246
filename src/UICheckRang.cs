/*
 * Detects a rank change by comparing Player.getRank() with the rank stored in "OldRang", at start
 * and every frame. On a change it fills and shows the new-rank window, stores the new rank and
 * disables itself. After that, no further checks run on this component.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

[System.Serializable]
public class UICheckRang : MonoBehaviour
{
	public GameObject objectNewRang;

public void Start () 
{
	// A first launch only records the current rank, so no window appears for it.
	if(!PlayerPrefs.HasKey("OldRang"))
		PlayerPrefs.SetString("OldRang", Player.getRank());
	else
		Check();
}

public void SetWindow()
{
	Text newRang = objectNewRang.transform.GetChild(3).gameObject.GetComponent<Text>();
	newRang.text = LanguageManager.Instance.GetTextValue("NewRaiting.NowYouAre") + " " + Player.getRank() + "!";
	// Each new rank raises the stored prize by 3 over the last one, starting from 0: 3, 6, 9, and
	// so on.
	PlayerPrefs.SetInt("LastPrizeNewRank", PlayerPrefs.GetInt("LastPrizeNewRank") + 3);
	
	Text prize = objectNewRang.transform.GetChild(5).GetChild(0).gameObject.GetComponent<Text>();
	prize.text = "+" + PlayerPrefs.GetInt("LastPrizeNewRank");
}

public void Check()
{
	if(PlayerPrefs.GetString("OldRang") != Player.getRank())
	{
		SetWindow();
		objectNewRang.SetActive(true);
		PlayerPrefs.SetString("OldRang", Player.getRank());
		UICheckRang script = (UICheckRang)gameObject.GetComponent("UICheckRang");
		script.enabled = false;
	}
}

public void Update () 
{
	Check();
}

public void GetPrize()
{
	Player.buyItemByGold(-PlayerPrefs.GetInt("LastPrizeNewRank"));
}
}
