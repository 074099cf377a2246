/*
 * Offers a rewarded ad once. Show sets the FreeGoldPerDay preference to 1 and destroys this
 * object, and on later loads Awake destroys it straight away.
 */
using System;
using UnityEngine;

[Serializable]
public class UIAddGold : MonoBehaviour
{
    public UnityAds ad;

    public virtual void Awake()
    {
        if (PlayerPrefs.GetInt("FreeGoldPerDay") == 1)
        {
            UnityEngine.Object.Destroy(((Component)this).gameObject);
        }
    }

    public virtual void Show()
    {
        ad.ShowRewardedAd();
        PlayerPrefs.SetInt("FreeGoldPerDay", (int)1);
        UnityEngine.Object.Destroy(((Component)this).gameObject);
    }
}
