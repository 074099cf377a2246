/*
 * Shows one Unity Ads placement on demand. It initializes the SDK with gameId when the platform
 * supports ads, and returns without showing anything if the SDK is not initialized or no ad is
 * ready. After an ad is shown, an analytics event is logged, on mobile platforms only.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

[Serializable()]
public class AdsManager : MonoBehaviour {
    public string gameId;
    public bool enableTestMode;
    
    public AdsManager() => enableTestMode = true;

    public virtual void ShowAds() {
        if (Advertisement.isSupported)
            Advertisement.Initialize(gameId, enableTestMode);
        if (!Advertisement.isInitialized || !Advertisement.IsReady())
            return;
        Advertisement.Show();
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("View simple ads", 1);
        if (Application.isMobilePlatform)
            Analytics.CustomEvent("Ads", eventData);
    }
}
