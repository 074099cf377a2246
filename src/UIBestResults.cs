/*
 * Shows the player's best result for the location named in textNameLocation, after the localized
 * LocationList.Best label.
 */
using System;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UIBestResults : MonoBehaviour
{
    public Text textBest;

    public Text textNameLocation;

    public virtual void Start()
    {
        UpdateValue();
    }

    public virtual void UpdateValue()
    {
        // The key is BestResults_ plus the scene found for the location name. A stored 0 shows
        // "---", but a missing key still shows a number, the 0 that GetInt returns.
        if (PlayerPrefs.GetInt((string.Empty + ("BestResults_" + Locations.getSceneByName(textNameLocation.text)))) != 0 || !PlayerPrefs.HasKey((string.Empty + ("BestResults_" + Locations.getSceneByName(textNameLocation.text)))))
        {
            textBest.text = (string.Empty + ((string.Empty + (LanguageManager.Instance.GetTextValue("LocationList.Best") + " ")) + PlayerPrefs.GetInt((string.Empty + ("BestResults_" + Locations.getSceneByName(textNameLocation.text))))));
        }
        else
        {
            textBest.text = (string.Empty + (LanguageManager.Instance.GetTextValue("LocationList.Best") + "---"));
        }
    }
}
