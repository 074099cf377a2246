// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad service where initialising succeeds at once and every ad "plays" immediately and reports Finished.
using System;

namespace UnityEngine.Advertisements
{
    /// <summary>How an ad ended, as told to ShowOptions.resultCallback.</summary>
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    /// <summary>Options for one Show call.</summary>
    public class ShowOptions
    {
        /// <summary>Called with the outcome when the ad ends.</summary>
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>Whether ads can run on this platform; true unless set otherwise.</summary>
        public static bool isSupported { get; set; } = true;

        /// <summary>True after Initialize on a supported platform.</summary>
        public static bool isInitialized { get; private set; }

        /// <summary>The game id and test flag passed to the last successful Initialize.</summary>
        public static string gameId { get; private set; }
        public static bool testMode { get; private set; }

        /// <summary>How many ads have played, and the placement of the last one (null for the default).</summary>
        public static int showCount { get; private set; }
        public static string lastPlacementId { get; private set; }

        /// <summary>
        /// Starts the ad service for gameId. On an unsupported platform nothing happens and
        /// isInitialized stays false.
        /// </summary>
        public static void Initialize(string gameId, bool testMode = false)
        {
            if (!isSupported)
                return;
            Advertisement.gameId = gameId;
            Advertisement.testMode = testMode;
            isInitialized = true;
        }

        /// <summary>True when an ad for the default placement can be shown.</summary>
        public static bool IsReady()
        {
            return IsReady(null);
        }

        /// <summary>True when an ad for placementId can be shown: every placement is ready once initialised.</summary>
        public static bool IsReady(string placementId)
        {
            return isSupported && isInitialized;
        }

        public static void Show()
        {
            Show(null, null);
        }

        public static void Show(string placementId)
        {
            Show(placementId, null);
        }

        public static void Show(ShowOptions showOptions)
        {
            Show(null, showOptions);
        }

        /// <summary>
        /// Plays an ad for placementId (null for the default). If the service is not ready the
        /// callback gets Failed; otherwise the ad is counted and the callback gets Finished before
        /// Show returns.
        /// </summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Action<ShowResult> callback = showOptions == null ? null : showOptions.resultCallback;
            if (!IsReady(placementId))
            {
                if (callback != null)
                    callback(ShowResult.Failed);
                return;
            }
            showCount++;
            lastPlacementId = placementId;
            if (callback != null)
                callback(ShowResult.Finished);
        }
    }
}
