/*
 * Shows a regular ad through ads.ShowAd at most once per 300 seconds of Time.time, and only after
 * more than two games have been played. The object is destroyed if "NoAds" decrypts to "yes".
 */
using UnityEngine;
using AssemblyCSharp;

public class ShowRegularAds : MonoBehaviour {
	public UnityAds ads;
	public bool noAds;

    void Awake(){
        if (PlayerPrefs.HasKey("NoAds") && Crypt.Decrypt(PlayerPrefs.GetString("NoAds")) == "yes")
            Destroy(gameObject);
    }

	void Start () {
		if (PlayerPrefs.HasKey("NoAds") && Crypt.Decrypt(PlayerPrefs.GetString("NoAds")) == "yes")
			Destroy(gameObject);
		else Check ();
	}

	public void Check (){
		var timeNeed = 300;
		// Needs Time.time above 300, plus either no stored lastTimeAd or 300 seconds since it. For
		// example, at 400 with lastTimeAd 50, the gap of 350 passes.
		if ((Time.time > timeNeed && Time.time - PlayerPrefs.GetFloat ("lastTimeAd") > timeNeed) || (Time.time) > timeNeed && !PlayerPrefs.HasKey ("lastTimeAd"))
			if (Stats.gamePlayed > 2) {
				Show ();
			}
	}

	void Show() {
		ads.ShowAd ();
		PlayerPrefs.SetFloat ("lastTimeAd",Time.time);
	}
}
