using UnityEngine;
using UnityEngine.Advertisements;

// Rewarded ads: plays one through AppLovin or Unity Ads, taking turns, and sends the ok or the
// fail message to the target when the ad ends.
public class ADController : MonoBehaviour {

	private static ADController _instance = null;
	public static ADController Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(ADController)) as ADController;
				if (_instance == null) {
					GameObject go = new GameObject("ADController");
					_instance = go.AddComponent<ADController>();
				}
			}
			return _instance;
		}
	}

	private const string unityGameId = "YOUR_UNITY_ADS_GAME_ID";
	private const string placementId = "rewardedVideo";

	public bool isInit = false;
	// true: AppLovin gets the next turn
	public bool isApplovin = true;

	void Awake() {
		DontDestroyOnLoad(transform.gameObject);
	}

	public void Init() {
		if (!Advertisement.isInitialized) {
			Advertisement.Initialize(unityGameId, false);
		}
		if (!AppLovinController.Instance.isInit) {
			AppLovinController.Instance.Init();
		}
		isInit = true;
	}

	// network for the next ad: 0 none ready, 1 Unity Ads, 2 AppLovin
	public int NextAD() {
		bool unity = Advertisement.IsReady(placementId);
		bool applovin = AppLovin.IsIncentInterstitialReady();

		if (isApplovin && applovin)
			return 2;
		if (unity)
			return 1;
		if (applovin)
			return 2;
		return 0;
	}

	public void PlayAD(GameObject target, string okMethod, string failMethod) {
		if (!isInit) {
			Init();
		}

		int next = NextAD();
		if (next == 2) {
			isApplovin = false;
			AppLovinController.Instance.SetEvent(target, okMethod);
			AppLovinController.Instance.SetFailEvent(target, failMethod);
			AppLovinController.Instance.ShowAd();
		}
		else if (next == 1) {
			isApplovin = true;
			ShowOptions options = new ShowOptions();
			options.resultCallback = (ShowResult result) => {
				if (target == null)
					return;
				if (result == ShowResult.Finished) {
					target.SendMessage(okMethod);
				}
				else {
					target.SendMessage(failMethod);
				}
			};
			Advertisement.Show(placementId, options);
		}
		else {
			if (target != null) {
				target.SendMessage(failMethod);
			}
		}
	}
}
