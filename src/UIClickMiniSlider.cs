/*
 * Each slide thumbnail button tells the shared Slides controller to jump to its own index and
 * plays the menu click.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIClickMiniSlider : MonoBehaviour
{
//Inspector
public int numObject;
public UISlides scriptSlides;
public Image active;
public AudioMenu clickAudio;
//End

public void Start()
{
	// At start, the inspector values are replaced by lookups of the objects named "Slides" and
	// "AudioController".
	scriptSlides = (UISlides)GameObject.Find("Slides").GetComponent("UISlides");
	clickAudio = (AudioMenu)GameObject.Find("AudioController").GetComponent("AudioMenu");
}

public void Click()
{
	scriptSlides.ChangeObject(numObject);
	
	clickAudio.PlayClickSound();
}
}
