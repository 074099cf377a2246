/*
 * Pops up a rating-gain notice whenever an "UpdateRaiting" value is stored, showing it as "+N" and
 * then deleting the key.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UICheckNewRaiting : MonoBehaviour
{
public GameObject @object;

public void Start () 
{
	// A value left from before this screen started is discarded, so it is not shown.
	PlayerPrefs.DeleteKey("UpdateRaiting");
}

public void Update () 
{
	if(PlayerPrefs.HasKey("UpdateRaiting"))
	{		
		Text score = @object.transform.GetChild(1).gameObject.GetComponent<Text>();
		
		score.text = "+" + PlayerPrefs.GetInt("UpdateRaiting");
		@object.SetActive(true);
	
		PlayerPrefs.DeleteKey("UpdateRaiting");
	}
}

}
