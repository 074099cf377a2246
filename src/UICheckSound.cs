/*
 * Sets the sound toggle's on and off objects from the "Music" preference at start. Any value but
 * 1, including a missing key, shows the off state.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UICheckSound : MonoBehaviour
{
public GameObject on;
public GameObject off;

public void Start() 
{
	if(PlayerPrefs.GetInt("Music") == 1)
	{
		on.SetActive(true);
		off.SetActive(false);
	}
	else
	{
		off.SetActive(true);
		on.SetActive(false);
	}
}
}
