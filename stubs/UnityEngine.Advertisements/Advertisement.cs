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

        public static void Initialize(string gameId, bool testMode) {
            Requests.Add("Initialize " + gameId);
            isInitialized = true;
        }

        public static bool IsReady() {
            return IsReady(null);
        }

        public static bool IsReady(string placementId) {
            return !NoAdAvailable;
        }

        public static void Show() {
            Show(null, null);
        }

        public static void Show(string placementId) {
            Show(placementId, null);
        }

        public static void Show(ShowOptions options) {
            Show(null, options);
        }

        public static void Show(string placementId, ShowOptions options) {
            ShowResult result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
            Requests.Add("Show " + (placementId ?? "default") + " -> " + result);
            Debug.Log("[ads] Unity Ads " + (placementId ?? "default") + ": " + result);
            if (options != null && options.resultCallback != null) {
                options.resultCallback(result);
            }
        }
    }
}
