/*
 * Shows each mission image fully opaque when completed on the level, or at 0.3 alpha otherwise.
 * When a Score is attached, missions completed during the current game also show opaque.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UICheckMission : MonoBehaviour
{

public MissionOnLevel script;
public Image[] img; 
public Score scr;

public void Start()
{
	Check();
}

public void OnEnable()
{
	Check();
}

public void Check()
{
	// The loop bound is the mission array, so img, and completedOnGame when scr is set, need at
	// least as many entries.
	for(int i = 0; i < script.completedMission.Length; i++)
	{
		Color color = img[i].color;
		
		if(script.completedMission[i])
		{
			color.a = 1;
		}
		else
		{
			color.a = 0.3f;
		}
		
		img[i].color = color;
		
		if(scr != null)
		{
			if(scr.completedOnGame[i])
			{
				color = img[i].color;
				color.a = 1;
				img[i].color = color;
			}
		}
	}
}
}
