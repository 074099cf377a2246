/*
 * Settings screen with three cyclic options, each an itemSet that shows its current value as text.
 * OnEnable loads the saved indices from PlayerPrefs into the items. The buttons change them
 * through NextObject and PrevObject. OnDisable writes the indices back, applies the quality level
 * and toggles canvas off and on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using AssemblyCSharp;

public class Settings : MonoBehaviour
{
    public itemSet[] items;
    public GameObject canvas;

    public void OnEnable()
    {
        // These key names must match the ones written in OnDisable and the one read by
        // itemSet.Name.
        items[0].ChangeObject(PlayerPrefs.GetInt("Launguage"));
        items[1].ChangeObject(PlayerPrefs.GetInt("Quallity"));
        items[2].ChangeObject(PlayerPrefs.GetInt("GameControllers"));
    }

    public void OnDisable()
    {
        PlayerPrefs.SetInt("Launguage", items[0].curValue);
        PlayerPrefs.SetInt("Quallity", items[1].curValue);
        PlayerPrefs.SetInt("GameControllers", items[2].curValue);
        // Maps the option index to a Unity quality level: 0 to 0, 1 to 2, 2 to 4. Any other value
        // leaves quality unchanged. The false argument skips the expensive changes.
        switch (items[1].curValue)
        {
            case (0):
                QualitySettings.SetQualityLevel(0, false);
                break;
            case (1):
                QualitySettings.SetQualityLevel(2, false);
                break;
            case (2):
                QualitySettings.SetQualityLevel(4, false);
                break;

        }
        // Deactivating and reactivating the canvas makes components under it run OnDisable and
        // OnEnable again, so they can show the new values.
        canvas.SetActive(false);
        canvas.SetActive(true);
    }

    public void NextObject(int num)
    {
        items[num].NextValue();
    }

    public void PrevObject(int num)
    {
        items[num].PrevValue();
    }
}

/// <summary>
/// One cyclic option. curValue is an index in 0..countValue-1 into both name arrays.
/// </summary>
[Serializable]
public class itemSet
{
    public Text textBox;
    public int curValue;
    public int countValue = 1;
    public string[] nameValueRussian;
    public string[] nameValueEnglish;

    /// <summary>
    /// Wraps at the ends: with countValue 3, NextValue turns 2 into 0 and PrevValue turns 0 into 2.
    /// </summary>
    public virtual void NextValue()
    {
        curValue = curValue + 1;
        if (curValue == countValue)
            curValue = 0;
        Name(curValue);
    }

    public virtual void PrevValue()
    {
        curValue = curValue - 1;
        if (curValue < 0)
            curValue = countValue - 1;
        Name(curValue);
    }

    public virtual void ChangeObject(int obj)
    {
        curValue = obj;
        Name(curValue);
    }

    /// <summary>
    /// Uses the Russian names when "Launguage" is 0 and the English names otherwise; each array
    /// needs at least countValue entries.
    /// </summary>
    public virtual void Name(int cur)
    {
        if (PlayerPrefs.GetInt("Launguage") == 0)
            textBox.text = nameValueRussian[cur];
        else
            textBox.text = nameValueEnglish[cur];
    }
}
