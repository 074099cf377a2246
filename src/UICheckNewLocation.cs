/*
 * At start, refreshes location unlocks. If a newly opened level name was left in "NewOpenLevel",
 * it shows a window with that level's display name and picture, then deletes the key so the window
 * appears once. WatchLocation opens the location screen on the matched index.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UICheckNewLocation : MonoBehaviour
{
	private string openedLevelName = "";
	public GameObject window;
	public GameObject openObj;
	public UILocationManager script;
	private int i;

public void Start () 
{
	script.FirstCheckOpenLocation();
	
	if(PlayerPrefs.HasKey("NewOpenLevel"))
	{		
		window.SetActive(true);
		
		window.transform.GetChild(5).gameObject.GetComponent<Text>().text = Locations.getNameByNameScene(PlayerPrefs.GetString("NewOpenLevel"));
		
		openedLevelName = PlayerPrefs.GetString("NewOpenLevel");
		
		Debug.Log("Open new level: " + openedLevelName);
		
		// The last matching entry wins. With no match, i keeps its previous value, which is 0 on
		// first use.
		for(int j = 0; j < script.LocList.Length; j++)
			if(script.LocList[j].nameLevel == PlayerPrefs.GetString("NewOpenLevel"))
				i = j;
		
		window.transform.GetChild(2).GetChild(0).gameObject.GetComponent<Image>().sprite = script.LocList[i].Image.sprite;
		
		PlayerPrefs.DeleteKey("NewOpenLevel");
	}
}

public void WatchLocation()
{
	script.gameObject.SetActive(true);
	openObj.SetActive(true);
	script.ChangeLocation(i);
}
}
