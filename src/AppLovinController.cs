using UnityEngine;
using System;

public class AppLovinController : MonoBehaviour {
	public bool isInit = false;
	
	private static AppLovinController _instance = null ;
	public static AppLovinController Instance {
		get {
			if (_instance == null){
				_instance = FindObjectOfType(typeof(AppLovinController)) as AppLovinController;
				if (_instance == null) {
					GameObject go = new GameObject("AppLovin");
					go.AddComponent<AppLovinController>();
					_instance = go.GetComponent<AppLovinController>();
				}
			}
			return _instance;
		}
	}
	
	private GameObject eventObj;
	private GameObject failEventObj;
	private string eventName = string.Empty;
	private string failEventName = string.Empty;
	
	// Use this for initialization
	void Awake () {
		name = "AppLovin";
		DontDestroyOnLoad(transform.gameObject);		
	}
	
	private bool m_AppLovin_Reward = false;

    /**
     * Event listener method.  All events are passed back up to Unity via this method
     * by the native Android/iOS layer.
     */
    private void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVED"))
        {
            m_AppLovin_Reward = true;
        }
        else if (ev.Contains("USERDECLINED"))
        {
			if(GameObject.FindGameObjectWithTag("Indicator") != null)
			{
				GameObject.FindGameObjectWithTag("Indicator").SetActive(false);
			}
        }
        else if (ev.Contains("USERCLOSEDEARLY"))
        {
            m_AppLovin_Reward = false;
			
			if(failEventObj != null && !failEventName.Equals(string.Empty))
			{
				failEventObj.SendMessage(failEventName);
				eventObj = null;
				eventName = string.Empty;
				failEventObj = null;
				failEventName = string.Empty;
			}
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            AppLovin.LoadRewardedInterstitial();			
            if (m_AppLovin_Reward)
            {
			if(eventObj != null && !eventName.Equals(string.Empty))
			{
				eventObj.SendMessage(eventName);
				eventObj = null;
				eventName = string.Empty;
				failEventObj = null;
				failEventName = string.Empty;
				Debug.Log("Playing Finished");
			}
            }
        }
    }

    public void Init()
    {
        // Set the app's SDK key to be used anywhere this activity is in scope.
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");

        // Initialize the AppLovin SDK with the values we just set.
        AppLovin.InitializeSdk();

        // Set Unity Ad Listener
        AppLovin.SetUnityAdListener("AppLovin");


        // Prepare any rewarded ads that might be available for preload.
		AppLovin.LoadRewardedInterstitial();
		
		isInit = true;
    }
	
	public void SetEvent(GameObject obj, string eName)
	{
		eventObj = obj;
		eventName = eName;
	}
	
	public void SetFailEvent(GameObject obj, string eName)
	{
		failEventObj = obj;
		failEventName = eName;
	}

    public void ShowAd()
    {
        // Check if the ad is available before displaying.
        if (AppLovin.IsIncentInterstitialReady())
        {
            // Show the rewarded ad.
            AppLovin.ShowRewardedInterstitial();
        }
        else
        {
			ADController.Instance.isApplovin = false;
            if(ADController.Instance.NextAD() == 0 || ADController.Instance.NextAD() == 2)
            {
				if(failEventObj != null && !failEventName.Equals(string.Empty))
				{
					failEventObj.SendMessage(failEventName);
					eventObj = null;
					eventName = string.Empty;
					failEventObj = null;
					failEventName = string.Empty;
				}
                return;
            }
            ADController.Instance.PlayAD(eventObj, eventName, failEventName);
			eventObj = null;
			eventName = string.Empty;
			failEventObj = null;
			failEventName = string.Empty;
        }
    }
}
