/*
 * Persists player progress in Unity PlayerPrefs: tutorial and helper flags as plain ints, and
 * currencies, scores, quest state and item data as encrypted strings read through
 * CryptoStringDecrypt. The encrypted integer getters share one pattern: a stored "0" gives 0, a
 * decrypt result of "error" logs, calls Envirement.Error and falls back to 0, and anything else is
 * parsed as an int. Init must run before the air, water, item and slot members are used, because
 * it loads them and the selected avatar, and it resets the quests when isQuestPlay reads false.
 * The item methods update the in-memory arrays and the stored keys together.
 */
using System;
using UnityEngine;

public class PlayerInfo
{
	//	튜튜리얼 완료여부
	public int TutorialState {
		get {
			return PlayerPrefs.GetInt("TUTORIAL", 0);
		}
		set {
			PlayerPrefs.SetInt("TUTORIAL", Mathf.Clamp(value, 0, 1));
		}
	}
	/// <summary>
	/// This and each flag below it read a plain, unencrypted int key that defaults to 0, and their
	/// setters store the value unclamped.
	/// </summary>
	public int TutorialHeartStore {
		get {
			return PlayerPrefs.GetInt("TUTORIAL_HEARTSTORE", 0);
		}
		set {
			PlayerPrefs.SetInt("TUTORIAL_HEARTSTORE", value);
		}
	}
	public int TutorialGemStore {
		get {
			return PlayerPrefs.GetInt("TUTORIAL_GEMSTORE", 0);
		}
		set {
			PlayerPrefs.SetInt("TUTORIAL_GEMSTORE", value);
		}
	}
	public int TutorialQuest {
		get {
			return PlayerPrefs.GetInt("TUTORIAL_QUEST", 0);
		}
		set {
			PlayerPrefs.SetInt("TUTORIAL_QUEST", value);
		}
	}
	public int TutorialItemStore {
		get {
			return PlayerPrefs.GetInt("TUTORIAL_ITEMSTORE", 0);
		}
		set {
			PlayerPrefs.SetInt("TUTORIAL_ITEMSTORE", value);
		}
	}
	public int TutorialCostume {
		get {
			return PlayerPrefs.GetInt("TUTORIAL_COSTUME", 0);
		}
		set {
			PlayerPrefs.SetInt("TUTORIAL_COSTUME", value);
		}
	}
	public int TutorialMyBalloon {
		get {
			return PlayerPrefs.GetInt("TUTORIAL_MYBALLOON", 0);
		}
		set {
			PlayerPrefs.SetInt("TUTORIAL_MYBALLOON", value);
		}
	}
	public int TutorialPassport {
		get {
			return PlayerPrefs.GetInt("TUTORIAL_PASSPORT", 0);
		}
		set {
			PlayerPrefs.SetInt("TUTORIAL_PASSPORT", value);
		}
	}
	public int TutorialDutyFree {
		get {
			return PlayerPrefs.GetInt("TUTORIAL_DUTYFREE", 0);
		}
		set {
			PlayerPrefs.SetInt("TUTORIAL_DUTYFREE", value);
		}
	}
	public int TutorialMission {
		get {
			return PlayerPrefs.GetInt("TUTORIAL_MISSION", 0);
		}
		set {
			PlayerPrefs.SetInt("TUTORIAL_MISSION", value);
		}
	}

	public int HelperWorld {
		get {
			return PlayerPrefs.GetInt("HELPER_WORLD", 0);
		}
		set {
			PlayerPrefs.SetInt("HELPER_WORLD", value);
		}
	}
	public int HelperMain {
		get {
			return PlayerPrefs.GetInt("HELPER_MAIN", 0);
		}
		set {
			PlayerPrefs.SetInt("HELPER_MAIN", value);
		}
	}
	public int HelperHUD {
		get {
			return PlayerPrefs.GetInt("HELPER_HUD", 0);
		}
		set {
			PlayerPrefs.SetInt("HELPER_HUD", value);
		}
	}

	//	입장권
	public int ticket {
		get {
			// The comparison with "0" tests the raw stored string, not its decrypted form. Any
			// other value is decrypted twice, once for the error check and once for parsing.
			string val = PlayerPrefs.GetString("TICKET", ConfigurationLibrary.CryptoString.Encrypt("0"));
			//	기본값
			if (val.Equals("0")) {
				return 0;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				//	예외처리
				Debug.Log("ticket value error. return 0");
				Envirement.Error();
				return 0;
			} else {
				return (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)));
			}
		}
		set {
			// Writes any int, negative included, with no range check.
			PlayerPrefs.SetString("TICKET", ConfigurationLibrary.CryptoString.Encrypt(value.ToString()));
		}
	}

	//	미션 점수
	public int missionCount {
		get {
			string val = PlayerPrefs.GetString("MISSION_COUNT", ConfigurationLibrary.CryptoString.Encrypt("0"));
			//	기본값
			if (val.Equals("0")) {
				return 0;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				//	예외처리
				Debug.Log("mission score value error. return 0");
				Envirement.Error();
				return 0;
			} else {
				return (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)));
			}
		}
		set {
			// Only increases are written: with 12 stored, assigning 10 does nothing, while
			// assigning 15 stores 15 and passes 15 to SocialController.SetAchivMission. If the
			// stored value fails to decrypt, the getter reports 0, so any positive value is then
			// written.
			if (missionCount < value) {
				PlayerPrefs.SetString("MISSION_COUNT", ConfigurationLibrary.CryptoString.Encrypt(value.ToString()));
				//	업적 갱신
				SocialController.Instance.SetAchivMission(value);
			}
		}
	}

	//	광고 점수
	public int adsCount {
		get {
			string val = PlayerPrefs.GetString("ADS_COUNT", ConfigurationLibrary.CryptoString.Encrypt("0"));
			//	기본값
			if (val.Equals("0")) {
				return 0;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				//	예외처리
				Debug.Log("mission score value error. return 0");
				Envirement.Error();
				return 0;
			} else {
				return (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)));
			}
		}
		set {
			// Follows the same increase-only rule as missionCount: a lower or equal value is
			// ignored and SocialController is not called.
			if (adsCount < value) {
				PlayerPrefs.SetString("ADS_COUNT", ConfigurationLibrary.CryptoString.Encrypt(value.ToString()));
				//	업적 갱신
				SocialController.Instance.SetAchivAds(value);
			}
		}
	}

	// 미션 점수
	public int missionScore {
		get {
			string val = PlayerPrefs.GetString("MISSION", ConfigurationLibrary.CryptoString.Encrypt("0"));
			//	기본값
			if (val.Equals("0")) {
				return 0;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				//	예외처리
				Debug.Log("mission score value error. return 0");
				Envirement.Error();
				return 0;
			} else {
				return (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)));
			}
		}
		set {
			// Keeps the highest score. Both the stored value and the
			// SocialController.SetMissionScore call change only when the new score is greater than
			// the current one, so an equal score writes nothing.
			if (missionScore < value) {
				PlayerPrefs.SetString("MISSION", ConfigurationLibrary.CryptoString.Encrypt(value.ToString()));
				//	리더보드 갱신
				SocialController.Instance.SetMissionScore(value);
			}
		}
	}

	//	젬 반환
	public int gem {
		get {
			string val = PlayerPrefs.GetString("GEM", ConfigurationLibrary.CryptoString.Encrypt("0"));
			//	기본값
			if (val.Equals("0")) {
				return 0;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				//	예외처리
				Debug.Log("gem value error. return");
				Envirement.Error();
				return 0;
			} else {
				return (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)));
			}
		}
		set {
			// Writes any int, negative included, unclamped.
			PlayerPrefs.SetString("GEM", ConfigurationLibrary.CryptoString.Encrypt(value.ToString()));
		}
	}

	public int heart {
		get {
			// Unlike the other counters, the missing-key default passed here is Encrypt("20")
			// rather than Encrypt("0").
			string val = PlayerPrefs.GetString("HEART", ConfigurationLibrary.CryptoString.Encrypt("20"));
			//	기본값
			if (val.Equals("0")) {
				return 0;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				//	예외처리
				Debug.Log("heart value error. return 0");
				Envirement.Error();
				return 0;
			} else {
				return (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)));
			}
		}
		set {
			PlayerPrefs.SetString("HEART", ConfigurationLibrary.CryptoString.Encrypt(value.ToString()));
		}
	}
	/// <summary>
	/// Held only in memory. This class never writes it to PlayerPrefs.
	/// </summary>
	public DateTime heartTimer;

	//	광고 시청 여부
	public bool isWatchAD {
		get {
			// True once the deadline lies in the past. With adTimer 30 seconds ahead the
			// difference is +30 and the result is false; with adTimer 5 seconds behind it is -5
			// and the result is true. An unassigned DateTime is DateTime.MinValue, so it reads as
			// true.
			if ((adTimer - DateTime.Now).TotalSeconds < 0) {
				return true;
			} else {
				return false;
			}
		}
	}
	public DateTime adTimer;

	//	광고 시청 여부
	public bool isWatchADGem {
		// isWatchADGem and isWatchADGem2 apply the same past-deadline test to their own timers, so
		// each of the three timers is checked independently.
		get {
			if ((adTimerGem - DateTime.Now).TotalSeconds < 0) {
				return true;
			} else {
				return false;
			}
		}
	}
	public DateTime adTimerGem;
	//	광고 시청 여부
	public bool isWatchADGem2 {
		get {
			if ((adTimerGem2 - DateTime.Now).TotalSeconds < 0) {
				return true;
			} else {
				return false;
			}
		}
	}
	public DateTime adTimerGem2;

	/// <summary>
	/// Loaded by Init. The upgrade and set methods below change them and write them to the
	/// encrypted AIR and WATER keys.
	/// </summary>
	public int maxAir;
	public int maxWater;


	public int mileage {
		get {
			string val = PlayerPrefs.GetString("MILEAGE", ConfigurationLibrary.CryptoString.Encrypt("0"));
			//	기본값
			int return_value = 0;
			if (val.Equals("0")) {
				return_value = 0;
			}
			//	예외처리
			else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				Debug.Log("mileage value error. return 0");
				Envirement.Error();
				return_value = 0;
			} else {
				return_value = (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)));
			}
			// Floors the decoded value as well, so a stored negative amount such as -7 reads as 0.
			if(return_value < 0) {
				return 0;
			} else {
				return return_value;
			}
		}
		set {
			// Clamps before encrypting, so assigning -7 stores 0.
			int temp = (value >= 0) ? value : 0;
			PlayerPrefs.SetString("MILEAGE", ConfigurationLibrary.CryptoString.Encrypt(temp.ToString()));
		}
	}



	/// <summary>
	/// Set by Init from the encrypted SELECTCHAR index through Envirement.Instance.GetAvatar. This
	/// class only reads that key.
	/// </summary>
	public Avatar selectBalloon;

    public bool isDailyReward {
        get {
            // The missing-key default is a date string with the day reduced by one. Its day part
            // never reaches today's, so the date test below fails and a first read reports true.
            string val = PlayerPrefs.GetString("DailyReward", ConfigurationLibrary.CryptoString.Encrypt(string.Format("{0:0000}/{1:00}/{2:00}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day - 1)));
            //	기본값
            if (val.Equals("0")) {
                return true;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
                //	예외처리
                Debug.Log("is dailyreward play value error. return true");
                Envirement.Error();
                // A decrypt error reports false, so a corrupt record does not make the reward
                // available.
                return false;
            } else {
				string strVal = CryptoStringDecrypt.GetString(val);
				int year = Convert.ToInt32(strVal.Split('/')[0]);
				int month = Convert.ToInt32(strVal.Split('/')[1]);
				int day = Convert.ToInt32(strVal.Split('/')[2]);

				// Compares year, month and day separately. With the stored date equal to today
				// every part passes and the result is false; on the next day the day test fails
				// and the result is true.
				if(DateTime.Now.Year <= year && DateTime.Now.Month <= month && DateTime.Now.Day <= day) {
					return false;
				} else {
					return true;
				}
            }
        }
        set {
			// Only assigning false records today's date. Assigning true is ignored, so the getter
			// turns true again through its date test.
			if (value == false) {
				PlayerPrefs.SetString("DailyReward", ConfigurationLibrary.CryptoString.Encrypt(string.Format("{0:0000}/{1:00}/{2:00}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day)));
			}
        }
    }

    /// <summary>
    /// Same date scheme as isDailyReward with the sense inverted: true means the stored date is not
    /// behind today. Only assigning true writes today's date.
    /// </summary>
    public bool isQuestPlay {
		get {
			string val = PlayerPrefs.GetString("TODAYQUEST", ConfigurationLibrary.CryptoString.Encrypt(string.Format("{0:0000}/{1:00}/{2:00}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day - 1)));
			//	기본값
			if (val.Equals("0")) {
				return false;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				//	예외처리
				Debug.Log("is today quest play value error. return true");
				Envirement.Error();
				// A decrypt error reports true, so Init does not reset the quests from a corrupt
				// record.
				return true;
			} else {
				string strVal = CryptoStringDecrypt.GetString(val);
				int year = Convert.ToInt32(strVal.Split('/')[0]);
				int month = Convert.ToInt32(strVal.Split('/')[1]);
				int day = Convert.ToInt32(strVal.Split('/')[2]);

				if (DateTime.Now.Year <= year && DateTime.Now.Month <= month && DateTime.Now.Day <= day) {
					return true;
				} else {
					return false;
				}
			}
		}
		set {
			if (value == true) {
				PlayerPrefs.SetString("TODAYQUEST", ConfigurationLibrary.CryptoString.Encrypt(string.Format("{0:0000}/{1:00}/{2:00}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day)));
			}
		}
	}

	/// <summary>
	/// Stored as encrypted "0" or "1", and only a decoded 1 counts as cleared. A decrypt error also
	/// reports cleared. isQuest2Clear and isQuest3Clear repeat this logic under their own keys.
	/// </summary>
	public bool isQuest1Clear {
		get {
			string val = PlayerPrefs.GetString("QUEST1CLEAR", ConfigurationLibrary.CryptoString.Encrypt("0"));
			//	기본값
			if (val.Equals("0")) {
				return false;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				//	예외처리
				Debug.Log("quest1 clear value error. return 0");
				Envirement.Error();
				return true;
			} else {
				if (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)) != 1) {
					return false;
				} else {
					return true;
				}
			}
		}
		set {
			PlayerPrefs.SetString("QUEST1CLEAR", ConfigurationLibrary.CryptoString.Encrypt((value == false) ? "0" : "1"));
		}
	}

	public bool isQuest2Clear {
		get {
			string val = PlayerPrefs.GetString("QUEST2CLEAR", ConfigurationLibrary.CryptoString.Encrypt("0"));
			//	기본값
			if (val.Equals("0")) {
				return false;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				//	예외처리
				Debug.Log("quest2 clear value error. return 0");
				Envirement.Error();
				return true;
			} else {
				if (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)) != 1) {
					return false;
				} else {
					return true;
				}
			}
		}
		set {
			PlayerPrefs.SetString("QUEST2CLEAR", ConfigurationLibrary.CryptoString.Encrypt((value == false) ? "0" : "1"));
		}
	}

	public bool isQuest3Clear {
		get {
			string val = PlayerPrefs.GetString("QUEST3CLEAR", ConfigurationLibrary.CryptoString.Encrypt("0"));
			//	기본값
			if (val.Equals("0")) {
				return false;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				//	예외처리
				Debug.Log("quest3 clear value error. return 0");
				Envirement.Error();
				return true;
			} else {
				if (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)) != 1) {
					return false;
				} else {
					return true;
				}
			}
		}
		set {
			PlayerPrefs.SetString("QUEST3CLEAR", ConfigurationLibrary.CryptoString.Encrypt((value == false) ? "0" : "1"));
		}
	}

	/// <summary>
	/// This and the two counters after it hold per-quest progress as encrypted ints with no clamp.
	/// QuestAddCount adds to them, and Init zeroes all three when isQuestPlay reads false.
	/// </summary>
	public int isQuest1Count {
		get {
			string val = PlayerPrefs.GetString("QUEST1COUNT", ConfigurationLibrary.CryptoString.Encrypt("0"));
			//	기본값
			if (val.Equals("0")) {
				return 0;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				//	예외처리
				Debug.Log("quest1 value error. return 0");
				Envirement.Error();
				return 0;
			} else {
				return (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)));
			}
		}
		set {
			PlayerPrefs.SetString("QUEST1COUNT", ConfigurationLibrary.CryptoString.Encrypt(value.ToString()));
		}
	}

	public int isQuest2Count {
		get {
			string val = PlayerPrefs.GetString("QUEST2COUNT", ConfigurationLibrary.CryptoString.Encrypt("0"));
			//	기본값
			if (val.Equals("0")) {
				return 0;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				//	예외처리
				Debug.Log("quest2 value error. return 0");
				Envirement.Error();
				return 0;
			} else {
				return (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)));
			}
		}
		set {
			PlayerPrefs.SetString("QUEST2COUNT", ConfigurationLibrary.CryptoString.Encrypt(value.ToString()));
		}
	}

	public int isQuest3Count {
		get {
			string val = PlayerPrefs.GetString("QUEST3COUNT", ConfigurationLibrary.CryptoString.Encrypt("0"));
			//	기본값
			if (val.Equals("0")) {
				return 0;
			} else if (CryptoStringDecrypt.GetString(val).Equals("error")) {
				//	예외처리
				Debug.Log("quest3 value error. return 0");
				Envirement.Error();
				return 0;
			} else {
				return (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)));
			}
		}
		set {
			PlayerPrefs.SetString("QUEST3COUNT", ConfigurationLibrary.CryptoString.Encrypt(value.ToString()));
		}
	}

	/// <summary>
	/// These lifetime totals use plain int keys without encryption, and each setter stores the
	/// assigned value as given.
	/// </summary>
	public int allWaterCount {
		get {
			return PlayerPrefs.GetInt("allWaterCount", 0);
		}
		set {
			int temp = PlayerPrefs.GetInt("allWaterCount", 0);
			PlayerPrefs.SetInt("allWaterCount", value);
		}
	}
	public int allAirCount {
		get {
			return PlayerPrefs.GetInt("allAirCount", 0);
		}
		set {
			int temp = PlayerPrefs.GetInt("allAirCount", 0);
			PlayerPrefs.SetInt("allAirCount", value);
		}
	}
	public int allRewardCount {
		get {
			return PlayerPrefs.GetInt("allRewardCount", 0);
		}
		set {
			int temp = PlayerPrefs.GetInt("allRewardCount", 0);
			PlayerPrefs.SetInt("allRewardCount", value);
		}
	}
	public int allFlowerCount {
		get {
			return PlayerPrefs.GetInt("allFlowerCount", 0);
		}
		set {
			int temp = PlayerPrefs.GetInt("allFlowerCount", 0);
			PlayerPrefs.SetInt("allFlowerCount", value);
		}
	}
	public int allDeathCount {
		get {
			return PlayerPrefs.GetInt("allDeathCount", 0);
		}
		set {
			int temp = PlayerPrefs.GetInt("allDeathCount", 0);
			PlayerPrefs.SetInt("allDeathCount", value);
		}
	}
	public int allContinueCount {
		get {
			return PlayerPrefs.GetInt("allContinueCount", 0);
		}
		set {
			int temp = PlayerPrefs.GetInt("allContinueCount", 0);
			PlayerPrefs.SetInt("allContinueCount", value);
		}
	}
	public int allShieldCount {
		get {
			return PlayerPrefs.GetInt("allShieldCount", 0);
		}
		set {
			int temp = PlayerPrefs.GetInt("allShieldCount", 0);
			PlayerPrefs.SetInt("allShieldCount", value);
		}
	}
	public int allCompassCount {
		get {
			return PlayerPrefs.GetInt("allCompassCount", 0);
		}
		set {
			int temp = PlayerPrefs.GetInt("allCompassCount", 0);
			PlayerPrefs.SetInt("allCompassCount", value);
		}
	}
	public int allBoosterCount {
		get {
			return PlayerPrefs.GetInt("allBoosterCount", 0);
		}
		set {
			int temp = PlayerPrefs.GetInt("allBoosterCount", 0);
			PlayerPrefs.SetInt("allBoosterCount", value);
		}
	}
	public int allTimestopCount {
		get {
			return PlayerPrefs.GetInt("allTimestopCount", 0);
		}
		set {
			int temp = PlayerPrefs.GetInt("allTimestopCount", 0);
			PlayerPrefs.SetInt("allTimestopCount", value);
		}
	}
	public int allMagnetCount {
		get {
			return PlayerPrefs.GetInt("allMagnetCount", 0);
		}
		set {
			int temp = PlayerPrefs.GetInt("allMagnetCount", 0);
			PlayerPrefs.SetInt("allMagnetCount", value);
		}

	}
	public int allChargerCount {
		get {
			return PlayerPrefs.GetInt("allChargerCount", 0);
		}
		set {
			int temp = PlayerPrefs.GetInt("allChargerCount", 0);
			PlayerPrefs.SetInt("allChargerCount", value);
		}
	}

	/// <summary>
	/// itemslot holds four item indices, with -1 marking an empty slot. items holds six owned
	/// counts indexed by Envirement.ItemInfo. Both stay null until Init runs.
	/// </summary>
	public int[] itemslot;
	private int[] items;

    /// <summary>
    /// Loads the cached state from PlayerPrefs. Each value falls back to a default when decryption
    /// reports "error": maxAir 60, maxWater 5, the default avatar, item counts 0 and slots 0.
    /// </summary>
    public void Init() {
		//	산소,물 초기화
		string val = PlayerPrefs.GetString("AIR", ConfigurationLibrary.CryptoString.Encrypt("60"));
		//	예외처리
		if (CryptoStringDecrypt.GetString(val).Equals("error")) {
			Debug.Log("air value error. return 60");
			Envirement.Error();
			maxAir = (60);
		} else {
			maxAir = (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)));
		}
		val = PlayerPrefs.GetString("WATER", ConfigurationLibrary.CryptoString.Encrypt("5"));
		//	예외처리
		if (CryptoStringDecrypt.GetString(val).Equals("error")) {
			Debug.Log("water value error. return 5");
			Envirement.Error();
			maxWater = (5);
		} else {
			maxWater = (CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val)));
		}

		//	아이템 머금은 갯수
		items = new int[6];
        //	애니말 선택
        val = PlayerPrefs.GetString("SELECTCHAR", ConfigurationLibrary.CryptoString.Encrypt("0"));
        if (CryptoStringDecrypt.GetString(val).Equals("error")) {
            Debug.Log("select balloon value error. return default");
            Envirement.Error();
            selectBalloon = Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_DEFAULT);
        } else {
            // The decoded int is cast directly to CharacterInfo and passed to GetAvatar.
            selectBalloon = Envirement.Instance.GetAvatar((Envirement.CharacterInfo)(CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val))));
        }
        for (int i = 0; i < items.Length; i++) {
			val = PlayerPrefs.GetString(string.Format("ITEMCOUNT_{0}", i), ConfigurationLibrary.CryptoString.Encrypt("0"));
			if (CryptoStringDecrypt.GetString(val).Equals("error"))
			{
				Debug.Log("item value error. return default");
				Envirement.Error();
				items[i] = 0;
			}
			else
			{
				items[i] = CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val));
			}
		}
		itemslot = new int[4];
		for (int i = 0; i < itemslot.Length; i++) {
			// Missing slot keys default to Encrypt("-1"), the empty-slot marker, while the error
			// path below uses 0.
			val = PlayerPrefs.GetString(string.Format("ITEMSLOT_{0}", i), ConfigurationLibrary.CryptoString.Encrypt("-1"));
			if (CryptoStringDecrypt.GetString(val).Equals("error"))
			{
				Debug.Log("item slot error. return default");
				Envirement.Error();
				itemslot[i] = 0;
			}
			else
			{
				itemslot[i] = CryptoStringDecrypt.GetInt(CryptoStringDecrypt.GetString(val));
			}
		}
		// Setting isQuestPlay first stamps today's date, so the reset of the clear flags and
		// counts is not repeated by another Init on the same day.
		if (!isQuestPlay)
        {
            isQuestPlay = true;
            isQuest1Clear = (false);
            isQuest2Clear = (false);
            isQuest3Clear = (false);
            isQuest1Count = (0);
            isQuest2Count = (0);
            isQuest3Count = (0);

        }
    }

	/// <summary>
	/// Refuses any step that would pass upgradeMaxAir. With maxAir 90, a step of 30 and a cap of
	/// 120, it stores 120; the next call returns false because 150 exceeds the cap. The clamp's
	/// lower bound of 60 also raises any smaller value.
	/// </summary>
	public bool UpgradeAir() {
		if (maxAir + Envirement.Instance.airUpgradeValue > Envirement.Instance.upgradeMaxAir) {
			return false;
		} else {
			maxAir = Mathf.Clamp(maxAir + Envirement.Instance.airUpgradeValue, 60, Envirement.Instance.upgradeMaxAir);
			PlayerPrefs.SetString("AIR", ConfigurationLibrary.CryptoString.Encrypt(maxAir.ToString()));
			return true;
		}
	}

	/// <summary>
	/// Accepts only a value from 60 to upgradeMaxAir that is not below the current maxAir, so it
	/// can raise or keep the value but never lower it. The accepted value is then clamped to
	/// 60..300 before saving.
	/// </summary>
	public bool SetMAxAir(int _a) {
		if (_a > Envirement.Instance.upgradeMaxAir || maxAir > _a || _a < 60) {
			return false;
		}
		
		maxAir = Mathf.Clamp(_a, 60, 300);
		PlayerPrefs.SetString("AIR", ConfigurationLibrary.CryptoString.Encrypt(maxAir.ToString()));
		return true;
	}
	/// <summary>
	/// Applies the same step-and-cap rule as UpgradeAir, using waterUpgradeValue, upgradeMaxWater
	/// and a floor of 5.
	/// </summary>
	public bool UpgradeWater() {
		if (maxWater + Envirement.Instance.waterUpgradeValue > Envirement.Instance.upgradeMaxWater) {
			return false;
		} else {
			maxWater = Mathf.Clamp(maxWater + Envirement.Instance.waterUpgradeValue, 5, Envirement.Instance.upgradeMaxWater);
			PlayerPrefs.SetString("WATER", ConfigurationLibrary.CryptoString.Encrypt(maxWater.ToString()));
			return true;
		}
	}
	/// <summary>
	/// Applies the same rules as SetMAxAir with bounds 5 and upgradeMaxWater, then clamps to 5..10
	/// before saving.
	/// </summary>
	public bool SetMAxWater(int _w) {
		if (_w > Envirement.Instance.upgradeMaxWater || maxWater > _w || _w < 5) {
			return false;
		}
		
		maxWater = Mathf.Clamp(_w, 5, 10);
		PlayerPrefs.SetString("WATER", ConfigurationLibrary.CryptoString.Encrypt(maxWater.ToString()));
		return true;
	}

	/// <summary>
	/// Rejects negative counts but accepts 0, which rewrites the same count. The new total is saved
	/// at once.
	/// </summary>
	public bool AddItem(Envirement.ItemInfo _info, int count = 1) {
		if (count < 0)
			return false;
		items[(int)_info] += count;
		PlayerPrefs.SetString(string.Format("ITEMCOUNT_{0}", (int)_info), ConfigurationLibrary.CryptoString.Encrypt(items[(int)_info].ToString()));
		return true;
	}

	/// <summary>
	/// Takes one owned item, then empties the given slot through PutItemSlot. It returns false with
	/// nothing changed when none is owned or slotIndex is left at -1.
	/// </summary>
	public bool PutItem(Envirement.ItemInfo _info, int slotIndex = -1) {
		if (items[(int)_info] <= 0 || slotIndex == -1)
			return false;
		items[(int)_info]--;
		PlayerPrefs.SetString(string.Format("ITEMCOUNT_{0}", (int)_info), ConfigurationLibrary.CryptoString.Encrypt(items[(int)_info].ToString()));
		PutItemSlot(slotIndex);
		return true;
	}

	/// <summary>
	/// Puts the item index into the first slot holding -1 without changing the owned count. It
	/// fails when none is owned or all four slots are taken.
	/// </summary>
	public bool AddItemSlot(Envirement.ItemInfo _info) {
		if (items[(int)_info] <= 0)
			return false;
		for (int i = 0; i < itemslot.Length; i++) {
			if (itemslot[i] == -1) {
				itemslot[i] = ((int)_info);
				PlayerPrefs.SetString(string.Format("ITEMSLOT_{0}", i), ConfigurationLibrary.CryptoString.Encrypt(((int)_info).ToString()));
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Empties slot idx, then shifts later slots left in one pass, rewriting both keys on each
	/// move. Slots [3, 1, 4, -1] with idx 0 become [1, 4, -1, -1]. An idx outside 0..3 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public bool PutItemSlot(int idx) {
		if (itemslot[idx] == -1)
			return false;
		itemslot[idx] = -1;
		PlayerPrefs.SetString(string.Format("ITEMSLOT_{0}", idx), ConfigurationLibrary.CryptoString.Encrypt("-1"));
		for (int i = 0; i < itemslot.Length - 1; i++) {
			if(itemslot[i] == -1) {
				itemslot[i] = itemslot[i + 1];
				itemslot[i + 1] = -1;
				PlayerPrefs.SetString(string.Format("ITEMSLOT_{0}", i), ConfigurationLibrary.CryptoString.Encrypt(itemslot[i].ToString()));
				PlayerPrefs.SetString(string.Format("ITEMSLOT_{0}", i + 1), ConfigurationLibrary.CryptoString.Encrypt(itemslot[i + 1].ToString()));
			}
		}
		return true;
	}

	/// <summary>
	/// Returns the in-memory count, so Init must have run.
	/// </summary>
	public int GetItemCount(Envirement.ItemInfo _info) {
		return items[(int)_info];
	}

	//	퀘스트 카운트 return isQuestDone
	public bool QuestAddCount(int index, int add) {
		// Adds to the counter for index 0, 1 or 2 and returns true when that quest reaches its
		// target (5, 5 and 10) while not yet marked clear. It never sets the clear flag, so
		// repeated calls keep returning true until a caller does. Index 3 passes this check but
		// changes nothing and returns false.
		if (index < 0 || index > 3) {
			return false;
		}

		bool isQuestDone = false;
		//	add 만큼 증가
		if (index == 0) {
			isQuest1Count = (isQuest1Count + add);
			if (isQuest1Count >= 5 && isQuest1Clear == false) {
				isQuestDone = true;
			}
		} else if (index == 1) {
			isQuest2Count = (isQuest2Count + add);
			if (isQuest2Count >= 5 && isQuest2Clear == false) {
				isQuestDone = true;
			}
		} else if (index == 2) {
			isQuest3Count = (isQuest3Count + add);
			if (isQuest3Count >= 10 && isQuest3Clear == false) {
				isQuestDone = true;
			}
		}
		// When all three targets are met, assigning isQuestPlay stamps today's date again.
		if (isQuest1Count >= 5 && isQuest2Count >= 5 && isQuest3Count >= 10) {
			isQuestPlay = true;
		}

		return isQuestDone;
	}
}
