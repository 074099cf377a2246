/*
 * At start, shows the on or off object of two setting pairs. Entry 0 follows "Music" and entry 1
 * follows "Quallity", and each is on only when its stored int is 1. QualityHigh and QualityLow
 * only store the value and leave the objects unchanged.
 */
using UnityEngine;

[System.Serializable]
public class setting{
	public  GameObject on;
	public  GameObject off;
	}
	
[System.Serializable]	
public class UISetSetting : MonoBehaviour {
	public setting[] settings;

	public void Start(){
	 if(PlayerPrefs.GetInt("Music") == 1){
		settings[0].on.active = true;
		settings[0].off.active = false;
	}
	else{
		settings[0].on.active = false;
		settings[0].off.active = true;
	}
	if(PlayerPrefs.GetInt("Quallity") == 1){
		settings[1].on.active = true;
		settings[1].off.active = false;
	}
	else{
		settings[1].on.active = false;
		settings[1].off.active = true;
	}	
	
	}
	
	
	
	public void QualityHigh(){
		PlayerPrefs.SetInt("Quallity", 1);
		}
		
	public void QualityLow()	{
		PlayerPrefs.SetInt("Quallity", 0);
		}	
	
}
