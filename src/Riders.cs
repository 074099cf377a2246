/*
 * Opens a partner web page from three entry points and reports each click to Unity Analytics under
 * the "Advertisment partner" event. Each handler opens a URL whose utm_source tag names the place
 * the click came from, then logs a click event. If the device reports no network reachability, it
 * also logs a separate no-internet event. Only Click starts the Wait coroutine, which logs a
 * follow-up event two seconds later.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

[Serializable]
public class Riders : MonoBehaviour
{
    public virtual void Click()
    {
        // The page is opened before reachability is checked, so the open is attempted even when
        // offline.
        Application.OpenURL("http://riders.co/?utm_source=kingofdirt");
        Dictionary<string, object> Params = new Dictionary<string, object>();
        Params.Add("Riders", (int)1);
        Analytics.CustomEvent("Advertisment partner", Params);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Dictionary<string, object> paramsNoInternet = new Dictionary<string, object>();
            paramsNoInternet.Add("Riders No Internet", (int)1);
            Analytics.CustomEvent("Advertisment partner", paramsNoInternet);
            // Returning here skips Wait, so the two-second event is logged only when a network was
            // reachable at click time.
            return;
        }

        StartCoroutine(Wait());
    }

    public virtual void ClickOnLoading()
    {
        // Follows the same flow as Click with its own source tag, but never starts the delayed
        // event.
        Application.OpenURL("http://riders.co/?utm_source=kingofdirt-loading");
        Dictionary<string, object> Params = new Dictionary<string, object>();
        Params.Add("Riders", (int)1);
        Analytics.CustomEvent("Advertisment partner", Params);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Dictionary<string, object> paramsNoInternet = new Dictionary<string, object>();
            paramsNoInternet.Add("Riders No Internet", (int)1);
            Analytics.CustomEvent("Advertisment partner", paramsNoInternet);
        }
    }

    public virtual void ClickOnChooseLocation()
    {
        Application.OpenURL("http://riders.co/?utm_source=kingofdirt-location");
        Dictionary<string, object> Params = new Dictionary<string, object>();
        Params.Add("Riders", (int)1);
        Analytics.CustomEvent("Advertisment partner", Params);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Dictionary<string, object> paramsNoInternet = new Dictionary<string, object>();
            paramsNoInternet.Add("Riders No Internet", (int)1);
            Analytics.CustomEvent("Advertisment partner", paramsNoInternet);
        }
    }

    /// <summary>
    /// Runs as a coroutine on this MonoBehaviour, so the event is not sent if the object is
    /// destroyed or deactivated within the two seconds.
    /// </summary>
    public virtual IEnumerator Wait()
    {
        yield return new WaitForSeconds(2);
        Dictionary<string, object> paramsWait = new Dictionary<string, object>();
        paramsWait.Add("Riders 2 sec", (int)1);
        Analytics.CustomEvent("Advertisment partner", paramsWait);
    }
}
