// Stand-in for the AppLovin SDK's Unity class (AppLovin). No ad network here: a rewarded ad loads at once, and
// showing it "plays" at once, sending the listener object (named by SetUnityAdListener) the events
// DISPLAYEDREWARDED, REWARDAPPROVED and HIDDENREWARDED through SendMessage("onAppLovinEventReceived", ...), as the
// native layer does. Set AppLovin.NoAdAvailable to have no ad load (LOADREWARDEDFAILED). Calls are recorded in
// AppLovin.Requests.
using System.Collections.Generic;
using UnityEngine;

public static class AppLovin {
    // Setting: true makes no rewarded ad available, so the game's failure path is taken.
    public static bool NoAdAvailable;
    // What the game asked for, in order, e.g. "SetSdkKey ...", "LoadRewardedInterstitial", "ShowRewardedInterstitial".
    public static readonly List<string> Requests = new List<string>();

    private static string listenerName;
    private static bool initialized;
    private static bool rewardedLoaded;

    public static void SetSdkKey(string sdkKey) {
        Requests.Add("SetSdkKey " + sdkKey);
    }

    public static void InitializeSdk() {
        Requests.Add("InitializeSdk");
        initialized = true;
    }

    public static void SetUnityAdListener(string gameObjectName) {
        Requests.Add("SetUnityAdListener " + gameObjectName);
        listenerName = gameObjectName;
    }

    public static void LoadRewardedInterstitial() {
        Requests.Add("LoadRewardedInterstitial");
        rewardedLoaded = initialized && !NoAdAvailable;
        Send(rewardedLoaded ? "LOADEDREWARDED" : "LOADREWARDEDFAILED");
    }

    public static bool IsIncentInterstitialReady() {
        return rewardedLoaded && !NoAdAvailable;
    }

    public static void ShowRewardedInterstitial() {
        Requests.Add("ShowRewardedInterstitial");
        if (!IsIncentInterstitialReady()) {
            return;
        }
        rewardedLoaded = false;
        Debug.Log("[ads] AppLovin rewarded ad played");
        Send("DISPLAYEDREWARDED");
        Send("REWARDAPPROVED");
        Send("HIDDENREWARDED");
    }

    private static void Send(string ev) {
        if (listenerName == null) {
            return;
        }
        GameObject listener = GameObject.Find(listenerName);
        if (listener != null) {
            listener.SendMessage("onAppLovinEventReceived", ev);
        }
    }
}
