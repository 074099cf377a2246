/*
 * Copies Player.cash and Player.gold into two Text fields every frame; Analitics sends an "Open
 * magazine" analytics event with IAP set to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.Collections.Generic;

[System.Serializable]
public class UIHeader : MonoBehaviour {

	public Text UICash;
	public Text UIGold;


	public virtual void Start () {	
	}

	public virtual void Update () {
		UICash.text = "" + Player.cash;
		UIGold.text = "" + Player.gold;
	}

	public virtual void  Analitics(){
				Dictionary <string, object> parameters = new Dictionary<string, object>();
				parameters.Add("IAP", 1);
				Analytics.CustomEvent("Open magazine", parameters);
	}

	public virtual void  Main (){}
}
