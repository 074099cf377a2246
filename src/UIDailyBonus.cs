using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class prize
{
public int type;
public int gold;
public int cash;
}

[System.Serializable]
public class UIDailyBonus : MonoBehaviour
{
//Inspector
public prize[] bonus;
public GameObject[] daysObject;
public GameObject[] btn;
//End
public int curDays = 1;

public void Start()
{
	System.DateTime timeNow = System.DateTime.Now;
	int month = timeNow.Year * 12 + timeNow.Month;
	
	Debug.Log("Delta Time for start Pc " + (System.Environment.TickCount / 1000 - PlayerPrefs.GetInt("DayilyLastUpTime")));
	
	// The bonus is skipped when it was already taken today, or when less than 12 hours of uptime
	// have passed since the last claim. The uptime check applies only after a claim, if the tick
	// count has not reset and is past one hour.
	if(PlayerPrefs.GetInt("DayilyLastDay") == timeNow.Day && PlayerPrefs.GetInt("DayilyLastMonth", month) == month || PlayerPrefs.HasKey("DayilyLastUpTime") && System.Environment.TickCount/1000 - PlayerPrefs.GetInt("DayilyLastUpTime") <= 12 * 3600 && System.Environment.TickCount / 1000 > PlayerPrefs.GetInt("DayilyLastUpTime") && System.Environment.TickCount / 1000 > 3600)
		Destroy(gameObject);
	else
	{
		// Missing a day resets the streak to day 1. A month rollover, such as the 31st followed by
		// the 1st, also counts as a miss.
		if(PlayerPrefs.GetInt("DayilyLastDay") + 1 != timeNow.Day)
			PlayerPrefs.SetInt("DayBonus", 1);
		
		PlayerPrefs.SetInt("DayilyLastDay", timeNow.Day);
		PlayerPrefs.SetInt("DayilyLastMonth", month);
		PlayerPrefs.SetInt("DayilyLastUpTime", System.Environment.TickCount / 1000);
		
		curDays = PlayerPrefs.GetInt("DayBonus", 1);
		
		// The streak cycles through days 1 to 5. bonus and daysObject each need five entries.
		if(curDays != 5)
			PlayerPrefs.SetInt("DayBonus", curDays + 1);
		else
			PlayerPrefs.SetInt("DayBonus", 1);
		
		daysObject[curDays - 1].SetActive(true);
		
		int type = bonus[curDays - 1].type;
		if(type == 0)
		{
			Text priceCash = btn[0].transform.GetChild(1).GetComponent<Text>();
			priceCash.text = "+" + bonus[curDays - 1].cash;
			btn[0].SetActive(true);
		}
		else if(type == 1)
		{
			Text priceGold = btn[1].transform.GetChild(1).GetComponent<Text>();
			priceGold.text = "+" + bonus[curDays - 1].gold;
			btn[1].SetActive(true);
		}
		else if(type == 2)
		{
			btn[2].SetActive(true);
		}
	}
}

/// <summary>
/// Negative prices add currency. Both the cash and the gold of the day's prize get paid.
/// </summary>
public void Get()
{
	Player.buyItemByCash(-bonus[curDays - 1].cash);
	Player.buyItemByGold(-bonus[curDays - 1].gold);
}
}
