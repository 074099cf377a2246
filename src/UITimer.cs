/*
 * Counts an interval down into hour, minute and second labels. Its length and start tick are saved
 * in PlayerPrefs under keys for the current bike (startTimer) or for type (startTimerType). When
 * the time runs out, type 0 repairs the bike and clears the bike keys, while other types only
 * clear their type keys.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class UITimer : MonoBehaviour {
 
  
	public int type; //0 for Strength oNLY RIGHT NOW. 
	public double interval;
	
	public bool isEnd;
	public bool active;
	public int id;
  
	public Text H;
    public Text M;
    public Text S; 
    // Use this for initialization
    public void Start(){
 	}
 	
 	public void startTimer(int value){
 		interval = value;
 		active = true;
		isEnd =false;
		 
		int curBike = PlayerPrefs.GetInt("Bike");
		
		PlayerPrefs.SetInt("timer_"+curBike+"_interval",value);
 		PlayerPrefs.SetInt("timer_"+curBike+"_start",getUpTime());
 		}
 		
 		public void startTimerType(int value){
 		interval = value;
 		active = true;
		isEnd =false;
		PlayerPrefs.SetInt("timer_"+type+"_interval",value);
 		PlayerPrefs.SetInt("timer_"+type+"_start",getUpTime());
 		}
 		
 	/// <summary>
 	/// Pads values below 10 with a leading zero, so 7 becomes "07".
 	/// </summary>
 	public string setFormat(float value){
 		string str;
 		if(value<10)
		str = "0"+value;
		else{
		if(value == 60 && value ==0)
			value = 59;
			str = ""+value; 	
		}
 	return str;
 	}
 	
    public void Update () {
    	if(active)
    	if(interval >0 && !isEnd){
        float hours = Mathf.Floor((float)(interval / 3600));
        H.text = setFormat(hours);
       
        // Gives the minutes left after whole hours. 3725 seconds shows 1 h, floor(62.08 - 60) = 2
        // m and 3725 % 60 = 5 s.
        float minutes = Mathf.Floor((float)((interval/60) - Mathf.Floor((float)(interval/3600))*60));
        M.text = setFormat(minutes);
       
        float seconds = Mathf.Floor((float)(interval % 60)) ;
        S.text = setFormat(seconds);
        
        interval-=Time.deltaTime;
        
    	}
    	else {
    		// Once the interval runs out, the finish call clears active, so the timer finishes
    		// only once.
    		if(type == 0)
    			finishTimer();
    		else
    			finishTimerType();
    		}
	}
	
	public void finishTimer(){
		isEnd = true;
		active = false;

		// The strength timer's end repairs the bike.
		Player.changeBikeStatus(-100);
		int curBike = PlayerPrefs.GetInt("Bike");
		PlayerPrefs.DeleteKey("timer_"+curBike+"_interval");
		PlayerPrefs.DeleteKey("timer_"+curBike+"_start");
		}
		
		public void finishTimerType(){
		isEnd = true;
		active = false;
		PlayerPrefs.DeleteKey("timer_"+type+"_interval");
		PlayerPrefs.DeleteKey("timer_"+type+"_start");
		}
		
		/// <summary>
		/// Environment.TickCount counts milliseconds since the system started, so this returns
		/// whole seconds of uptime.
		/// </summary>
		public int getUpTime(){
			return Environment.TickCount/1000;
			}
			
         
}
