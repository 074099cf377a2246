/*
 * Copies the Stats counters into the text slots when UpdateValue is called. Slot 6 gets the
 * average level score and slot 7 the average best score, so txt needs at least eight entries.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIStats : MonoBehaviour {
 	
 	public Text[] txt;
	
	public void UpdateValue(){ 
		 		// Whole hours, so 5400 seconds shows "1 h 30 m"; whole minutes of the remainder.
		 		txt[0].text = "" +  Mathf.FloorToInt(Stats.timePlayed/60/60) +" h " + Mathf.FloorToInt((Stats.timePlayed/60)%60) + " m";
		 		txt[1].text = "" + Stats.gamePlayed;
		 		txt[2].text = "" + Stats.crash;
		 		txt[3].text = "" + Stats.spendCash;
		 		txt[4].text = "" + Stats.spendGold;
		 		txt[5].text = "" + Stats.damageBike;
		 		txt[7].text = "" + Stats.GetAvaregeBestScore();
		 		txt[6].text = "" + Stats.GetAvaregeLevelScore();
	}
 	
 }
