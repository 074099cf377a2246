/*
 * Sets the fill height to 90 times the scrollbar value and keeps the width at 0.8.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIZoomFill: MonoBehaviour{
 
 	public Scrollbar scroll;
 	public RectTransform fill;
 	
 	public void Change(){
 		fill.sizeDelta = new Vector2(0.8f,90*scroll.value);
 		}
	}
