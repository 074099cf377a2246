/*
 * Shows a rating prompt once more than 30 seconds have passed in the scene. It appears only after
 * at least 25 launches, and only while "RateUs" is not 0. Rating or declining stores 0, which
 * stops the prompt on later launches, while Remind stores 1 so it comes back.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class RateUs : MonoBehaviour {
    public GameObject rateUsObject;
    private float startTime;
    public bool opened;
    
    public virtual void Awake() {
        if (PlayerPrefs.GetInt("OpenGame") < 25 || PlayerPrefs.HasKey("RateUs") && PlayerPrefs.GetInt("RateUs") == 0)
            Destroy(gameObject);
        startTime = Time.time;
    }

    public virtual void Update() {
        if (!(Time.time - startTime <= 30) && !opened) {
            rateUsObject.SetActive(true);
            opened = true;
        }
    }

    public virtual void OpenGooglePage() {
        AndroidNativeUtility.OpenAppRatingPage("https://play.google.com/store/apps/details?id=com.DalleNex.KingOfDirt");
        // The rating counts as done, so later scenes remove the prompt at once.
        PlayerPrefs.SetInt("RateUs", 0);
    }

    public virtual void Remind() => PlayerPrefs.SetInt("RateUs", 1);

    public virtual void Decline() => PlayerPrefs.SetInt("RateUs", 0);
}
