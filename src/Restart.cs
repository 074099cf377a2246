/*
 * Counts each play for analytics, spawns the trigger prefab for the loaded level, and handles the
 * end-of-run choices: restart, menu, or a second chance paid for with a rewarded ad or gold. A
 * second chance saves score, frame, missions and energy to PlayerPrefs, sets ResetDeath to 1 and
 * reloads the scene. Start then skips the games-played count, and RestartLevel clears the flag.
 */
using UnityEngine;
using Boo.Lang.Runtime;

using UnityEngine.Analytics;
using System;
using System.Collections.Generic;
[System.Serializable]
public class Restart : MonoBehaviour {
	public GameObject prefabLoad;
	public GameObject[] prefabTrigger;
	public Damage dmg;
	private GameObject trig;

	public ControllerStates cont;

	private bool startShowAd;
	public UnityAds ad;
	// Use this for initialization
	void Start () {
		Dictionary<string, object> customEvent = new Dictionary<string, object> ();
		customEvent.Add ("Play", 1);
		Analytics.CustomEvent ("Games", customEvent);
		if(Application.loadedLevelName == "Level_Secret"){
			 customEvent = new Dictionary<string, object> ();
			customEvent.Add ("Play", 1);
			Analytics.CustomEvent ("Secret location", customEvent);}
		// Levels 01 to 09 use slots 0 to 8 and Level_11 uses slot 9; any other level leaves trig
		// unset.
		switch (Application.loadedLevelName)
		{
		case "Level_01":		
			trig = Instantiate(prefabTrigger[0]) as GameObject;
			break;
		case "Level_02":		
			trig = Instantiate(prefabTrigger[1]) as GameObject;
			break;		
		case "Level_03":		
			trig= Instantiate(prefabTrigger[2]) as GameObject;
			break;
		case "Level_04":		
			trig = Instantiate(prefabTrigger[3]) as GameObject;
			break;
		case "Level_05":		
			trig = Instantiate(prefabTrigger[4]) as GameObject;
			break;	
		case "Level_06":		
			trig = Instantiate(prefabTrigger[5]) as GameObject;
			break;
		case "Level_07":		
			trig= Instantiate(prefabTrigger[6]) as GameObject;
			break;
		case "Level_08":		
			trig = Instantiate(prefabTrigger[7]) as GameObject;
			break;
		case "Level_09":		
			trig = Instantiate(prefabTrigger[8]) as GameObject;
			break;
		case "Level_11":		
			trig = Instantiate(prefabTrigger[9]) as GameObject;
			break;	
		}
		// A reload after a second chance continues the same game, so it is not counted again.
		if(PlayerPrefs.GetInt("ResetDeath") != 1){
		Stats.gamePlayed++;
		Stats.updateConfig();
		}
	}
	public virtual void RestartLevel () {
		// A restart starts the level over, also after a second chance resumed it.
		PlayerPrefs.SetInt("ResetDeath",0);
		// A restart needs strength above 1; otherwise the player returns to the menu.
		if(Player.GetCurrentStrength() > 1){
			dmg.UpdateDamage();
			ReloadLevel();
		}else{
			BackInMenu();
		}
	}
	public virtual void BackInMenu () {
		PlayerPrefs.SetString("LevelForLoad","Level_00");
		PlayerPrefs.DeleteKey("BuyEnergy");
		Application.LoadLevel("Splash");
	}
	public virtual void ReloadLevel () {
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public virtual void Update () {
		// The ad result is polled: ShowAd arms startShowAd, and when ad.stateAd turns true the
		// second chance runs once and both flags are cleared.
		if(startShowAd && ad.stateAd){
			SeconChanseTrain();
			startShowAd = false;
			ad.stateAd = false;
		}
	}
	public virtual void ShowAd () {
		ad.ShowRewardedAd();
		startShowAd = true;
	}
	public virtual void BuyGoldSecondChance (){
		Player.buyItemByGold(2);
		SeconChanseTrain();
	}
	public virtual void SeconChanseTrain(){
		Destroy(trig);
		Score score = (Score)((GameObject)cont.gameObject).gameObject.GetComponent("Score");
		PlayerPrefs.SetInt("PrevioseScore",(int)score.curScore);
		PlayerPrefs.SetInt("PrevioseBestScore",(int)score.bestScore);
		// The run resumes five frames later; dying at frame 120 stores 125.
		PlayerPrefs.SetInt("PrevioseFrame",cont.currentFrame+5);
		PlayerPrefs.SetInt("ResetDeath",1);
		Dictionary<string, object> customEvent = new Dictionary<string, object> ();
		customEvent.Add ("Restart", 1);
		Analytics.CustomEvent ("Restart with ads", customEvent);
		string compMiss = string.Empty;
		// Stores one character per mission: "1" if it was completed, "0" if not. With three
		// missions where only the second was done, the string is "010".
		for(int i = 0; i < score.mission.curMission.Length; i++){
			if(score.completedOnGame[i]){compMiss = RuntimeServices.op_Addition(compMiss, "1");
			}else{compMiss = RuntimeServices.op_Addition(compMiss, "0");}
		}
		PlayerPrefs.SetString("PrevCompletedMission",compMiss);
		PlayerPrefs.SetInt("PrevioseEnergy",(int)cont.E.difEnergy);
		PlayerPrefs.SetFloat("PrevioseSpeedRegen",cont.E.speedRegen);
		ReloadLevel();
	}
}
