// Stand-in for Unity Ads (UnityEngine.Advertisements). No ad network here: an ad "plays" at once and reports
// Finished to the caller's resultCallback. Set Advertisement.NoAdAvailable to have no ad ready (Show then reports
// Failed). Every Initialize/Show is recorded in Advertisement.Requests.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements {
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement {
        // Setting: true makes no ad available, so the game's failure path is taken.
        public static bool NoAdAvailable;
        // What the game asked for, in order, e.g. "Initialize 1234567", "Show rewardedVideo -> Finished".
        public static readonly List<string> Requests = new List<string>();

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode = false) {
            Requests.Add("Initialize " + gameId);
            isInitialized = true;
        }

        // An ad is ready once the SDK is initialised, unless NoAdAvailable is set.
        public static bool IsReady(string placementId) {
            return isInitialized && !NoAdAvailable;
        }

        public static void Show(string placementId, ShowOptions options) {
            ShowResult result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
            Requests.Add("Show " + placementId + " -> " + result);
            Debug.Log("[ads] Unity Ads " + placementId + ": " + result);
            if (options != null && options.resultCallback != null) {
                options.resultCallback(result);
            }
        }
    }
}
