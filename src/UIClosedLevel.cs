/*
 * Keeps a level tile's lock state in line with the player's rating. Below the threshold, the
 * locked overlay shows the required rating; at or above it, an unlock prompt appears. Once the
 * "OpenLevel N" key exists, the level stays open. StartCheck runs at start and every frame, and
 * Open records the unlock.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIClosedLevel : MonoBehaviour 
{
//Inspector
public UIChangeLevel slides;
public int curLevel;
public int levelForOpen;
public GameObject close;
public GameObject opened;
public GameObject info;
public bool open;
//End

public void Start()
{
	StartCheck();
}

public void Update()
{
	StartCheck();
}

public void StartCheck() 
{
	if(Player.raiting < levelForOpen && !PlayerPrefs.HasKey("OpenLevel " + curLevel))
	{
		close.SetActive(true);
		Text raiting = (close.transform.GetChild(0)).GetComponent<Text>();
		raiting.text = levelForOpen + "";
		Text text = info.transform.GetChild(1).GetComponent<Text>();
		// Replaces the "*" placeholder with the threshold. After the first pass no "*" remains, so
		// later frames leave the text unchanged.
		text.text = text.text.Replace("*", levelForOpen + "");
	}
	else if(Player.raiting >= levelForOpen && !PlayerPrefs.HasKey("OpenLevel " + curLevel))
	{
		opened.SetActive(true);
		Text raiting2 = (opened.transform.GetChild(0)).GetComponent<Text>();
		raiting2.text = levelForOpen + "";
	}
	else
	{
		PlayerPrefs.SetInt("OpenLevel " + curLevel, 1);
		open = true;
		close.SetActive(false);
	}
}

public void Open()
{
	if(Player.raiting >= levelForOpen)
	{
		PlayerPrefs.SetInt("OpenLevel " + curLevel, 1);
		opened.SetActive(false);
		open = true;
	}
}

public void OpenInfo()
{
	// Info opens only for the tile currently selected in the level slider.
	if(curLevel == slides.curObject)
		info.SetActive(true);
}
}
