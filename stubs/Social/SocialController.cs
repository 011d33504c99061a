// Stand-in for SocialController, the sign-in / achievements / leaderboards service controller. There is no
// service here: the player is not signed in (isLogin false unless a test sets it), and every report or request is
// recorded in `requests` (e.g. "SetAchivStage 12", "OpenLeaderboard").
using System.Collections.Generic;
using UnityEngine;

public class SocialController : MonoBehaviour {
    private static SocialController _instance;

    public static SocialController Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(SocialController)) as SocialController;
                if (_instance == null) {
                    _instance = new GameObject("SocialController").AddComponent<SocialController>();
                }
            }
            return _instance;
        }
    }

    public bool isLogin;
    public readonly List<string> requests = new List<string>();

    void Awake() {
        DontDestroyOnLoad(gameObject);
    }

    public void SetAchivWorld() {
        requests.Add("SetAchivWorld");
    }

    public void SetAchivStage(int clearStages) {
        requests.Add("SetAchivStage " + clearStages);
    }

    public void SetAchivStar(int stars) {
        requests.Add("SetAchivStar " + stars);
    }

    public void SetAchivAds(int ads) {
        requests.Add("SetAchivAds " + ads);
    }

    public void SetAchivMission(int missions) {
        requests.Add("SetAchivMission " + missions);
    }

    public void SetMissionScore(int score) {
        requests.Add("SetMissionScore " + score);
    }

    public void OpenLeaderboard() {
        requests.Add("OpenLeaderboard");
        Debug.Log("[social] leaderboard asked (" + (isLogin ? "signed in" : "not signed in") + ")");
    }

    public void OpenAchiv() {
        requests.Add("OpenAchiv");
        Debug.Log("[social] achievements asked (" + (isLogin ? "signed in" : "not signed in") + ")");
    }
}
