/*
 * Pays out rewards after a rewarded video and runs a cooldown timer for the gold reward, keeping
 * its state in PlayerPrefs. OpenVideo records which reward was asked for and starts the ad. Update
 * polls the ads component's stateAd flag and, once it is true, pays Gold (type 0) or Cash (type
 * 1). Gold sets "FG" to 1 and starts the timer. While "FG" is 1, Start and OnApplicationFocus call
 * CheckTimer, which either resumes the remaining time or finishes the timer and clears "FG".
 */
using UnityEngine;

public class FreedGold : MonoBehaviour
{
    public UnityAds ads;
    public UITimer goldTimer;
    /// <summary>
    /// Only OpenVideo sets this, so a stateAd raised by an ad that was not started here pays
    /// nothing.
    /// </summary>
    bool startShow = false;
    int type;
    void Start ()
    {
        if (PlayerPrefs.GetInt ("FG") == 1 && goldTimer != null && Player.deltaGoldAds != 0)
            CheckTimer ();
    }
    void OnApplicationFocus ()
    {
        if (PlayerPrefs.GetInt ("FG") == 1 && goldTimer != null && Player.deltaGoldAds != 0)
            CheckTimer ();
    }

    void Update ()
    {
        if (startShow && ads.stateAd)
        {
            // Both flags are cleared before paying, so each finished ad pays exactly once.
            ads.stateAd = false;
            startShow = false;
            if (type == 0)
                Gold ();
            else if (type == 1)
                Cash ();
        }
        // Hides the timer's parent once the timer reports it has ended.
        if (Player.deltaGoldAds != 0 && goldTimer != null && goldTimer.transform.parent.gameObject.active && goldTimer.isEnd)
            goldTimer.transform.parent.gameObject.SetActive(false);
    }



    public void OpenVideo (int typ)
    {
        startShow = true;
        type = typ;
        ads.ShowRewardedAd ();
    }

    public void CheckTimer ()
    {
        if (PlayerPrefs.HasKey ("timer_" + goldTimer.type + "_start"))
        {
            int st = PlayerPrefs.GetInt ("timer_" + goldTimer.type + "_start");
            int cur = goldTimer.getUpTime ();
            int volum = PlayerPrefs.GetInt ("timer_" + goldTimer.type + "_interval");

            // Remaining time is the interval minus the elapsed time. For example, start 1000, now
            // 1250 and interval 600 leave 350, and the timer restarts with 350. At zero or below,
            // the timer is finished and "FG" is reset, so later checks are skipped.
            if (volum - (cur - st) > 0)
            {
                goldTimer.startTimerType (volum - (cur - st));
                goldTimer.transform.parent.gameObject.SetActive (true);
            }
            else {
                goldTimer.finishTimerType ();
                PlayerPrefs.SetInt ("FG", 0);
            }
        }
    }
    public void Gold ()
    {
        // The reward goes through the purchase call with a negative amount: -1 here and -500 in
        // Cash.
        Player.buyItemByGold (-1);
        if (goldTimer != null && Player.deltaGoldAds != 0)
        {
            System.DateTime d = System.DateTime.Now;
            // Only the day of the month is stored under "FGData"; this class never reads it back.
            PlayerPrefs.SetInt ("FGData", d.Day);
            PlayerPrefs.SetInt ("FG", 1);
            goldTimer.transform.parent.gameObject.SetActive (true);
            goldTimer.startTimerType (Player.deltaGoldAds);
        }
    }
    public void Cash ()
    {
        Player.buyItemByCash (-(500));
    }
}
