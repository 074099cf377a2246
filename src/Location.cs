/*
 * Serializable record of one location: its Image, open flag, level name and minRaiting.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class  Location{
	public Image Image;
	public bool open;
	public string nameLevel;
	public int minRaiting;
}
