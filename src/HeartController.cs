using UnityEngine;
using System;

// Heart wallet of the scene. Sits on the object tagged "HUDController".
// Hearts refill by one every 20 minutes up to 5; playerInfo.heartTimer is the start of the running 20 minutes.
public class HeartController : MonoBehaviour {

	public const int MAX_HEART = 5;
	public const double CHARGE_MINUTES = 20.0;

	// parent the heart store popup is opened under
	public GameObject heartstore_parent;

	private float checkTime;
	private bool isLoad;

	public void Init() {
		LoadTimer();
		Charge();
	}

	void Update() {
		// once a second, in real time (also while paused)
		if (Time.realtimeSinceStartup - checkTime >= 1f) {
			checkTime = Time.realtimeSinceStartup;
			Charge();
		}
	}

	public void AddHeart(int n) {
		Charge();
		Envirement.Instance.playerInfo.heart = Mathf.Max(0, Envirement.Instance.playerInfo.heart + n);
	}

	// one heart for a play
	public void ComsumeHeart() {
		Charge();
		int heart = Envirement.Instance.playerInfo.heart;
		if (heart <= 0)
			return;

		// dropping below the full count starts the refill timer
		if (heart >= MAX_HEART) {
			SetTimer(DateTime.Now);
		}
		Envirement.Instance.playerInfo.heart = heart - 1;
	}

	// adds the hearts refilled since heartTimer
	private void Charge() {
		if (!isLoad) {
			LoadTimer();
		}
		PlayerInfo info = Envirement.Instance.playerInfo;
		int heart = info.heart;
		if (heart >= MAX_HEART)
			return;

		double minutes = (DateTime.Now - info.heartTimer).TotalMinutes;
		if (minutes < CHARGE_MINUTES)
			return;

		int add = (int)(minutes / CHARGE_MINUTES);
		if (heart + add >= MAX_HEART) {
			info.heart = MAX_HEART;
			SetTimer(DateTime.Now);
		}
		else {
			info.heart = heart + add;
			SetTimer(info.heartTimer.AddMinutes(add * CHARGE_MINUTES));
		}
	}

	private void SetTimer(DateTime t) {
		Envirement.Instance.playerInfo.heartTimer = t;
		PlayerPrefs.SetString("HEART_TIMER", ConfigurationLibrary.CryptoString.Encrypt(t.ToBinary().ToString()));
	}

	private void LoadTimer() {
		isLoad = true;
		// no saved timer yet: the 20 minutes start now
		if (!PlayerPrefs.HasKey("HEART_TIMER")) {
			SetTimer(DateTime.Now);
			return;
		}

		string val = CryptoStringDecrypt.GetString(PlayerPrefs.GetString("HEART_TIMER"));
		long bin;
		if (val.Equals("error") || !long.TryParse(val, out bin)) {
			Debug.Log("heart timer value error");
			Envirement.Error();
			return;
		}
		Envirement.Instance.playerInfo.heartTimer = DateTime.FromBinary(bin);
	}
}
