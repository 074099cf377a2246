/*
 * Hides a locked panel and shows the stunt controls once a stored purchase string matches a fixed
 * value; this is checked at start and then every frame after Buying has been called.
 */
using UnityEngine;

[System.Serializable]
public class OpenVIPStunts : MonoBehaviour {
	public GameObject disableIAPPanel;
	public GameObject type3;
	public bool buying;
	void Start () {
		OpenStunts();
	}
	
	
	// Update is called once per frame
	void Update () {
		if(buying){
			OpenStunts();
		}
	}
	public virtual void Buying(){
		buying = true;
	}
	public virtual void OpenStunts(){
		if(PlayerPrefs.GetString("IAP_Tricks") == " "){
			disableIAPPanel.SetActive(false);
			type3.SetActive(true);}
	}
}
