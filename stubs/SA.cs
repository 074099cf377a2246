// Stand-in for the Stan's Assets Android Native plugin: the SA.Common.Pattern singleton base, Google Analytics start-up and the app rating page, recorded instead of sent to Android.
using System;

namespace SA.Common.Pattern
{
    /// <summary>
    /// One shared instance per type, made on first use.
    /// </summary>
    public abstract class Singleton<T> where T : Singleton<T>, new()
    {
        private static readonly Lazy<T> instance = new Lazy<T>(() => new T());

        public static T Instance
        {
            get { return instance.Value; }
        }
    }
}

// The game names these two types without a namespace: RateUs.cs imports nothing from SA, and
// FirstSplash.cs imports SA.Common.Pattern for the Singleton base that gives Instance.

/// <summary>
/// Google Analytics for Android. Tracking is not sent anywhere; the start is recorded.
/// </summary>
public class AndroidGoogleAnalytics : SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>
{
    /// <summary>True once StartTracking has been called.</summary>
    public bool IsTrackingStarted;

    /// <summary>How many times StartTracking has been called.</summary>
    public int StartTrackingCount;

    /// <summary>Starts the analytics session.</summary>
    public void StartTracking()
    {
        IsTrackingStarted = true;
        StartTrackingCount++;
    }
}

/// <summary>
/// Android helpers. Opening a page is recorded instead of launching the store.
/// </summary>
public static class AndroidNativeUtility
{
    /// <summary>The address last passed to OpenAppRatingPage, or null if none yet.</summary>
    public static string LastOpenedRatingPage;

    /// <summary>Opens the store page at url where the player can rate the app.</summary>
    public static void OpenAppRatingPage(string url)
    {
        LastOpenedRatingPage = url;
    }
}
