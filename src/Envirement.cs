/*
 * Holds the game-wide state that the screens read: settings mirrored in PlayerPrefs, player info,
 * a stack of UI focus, areas and stages, the character list and the store list. The one instance
 * is taken from the scene or created on first use of Instance, and it survives scene loads. Init
 * fills everything once, in this order: settings, characters, store items, player info with ad
 * timers, then areas. Encrypted saved values are read through CryptoStringDecrypt; a value that
 * cannot be read calls Error, which sets isHack, and the load goes on with a default value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using ConfigurationLibrary;

//	게임 전체가 읽는 환경 싱글톤: 설정, 플레이어 정보, 포커스, 지역/스테이지, 캐릭터, 상점 목록
//	처음 쓰일 때 만들어지고(씬에 있으면 그것을 씀) 씬이 바뀌어도 남는다.
public class Envirement : MonoBehaviour {
	//	UI 포커스 (ESC 처리 대상)
	public enum Focus {
		WORLD,
		MAINMENU,
		INGAME,
		PAUSE,
		POPUP,
		OPTION,
		STAGEINFO,
		HEART_STORE,
		ITEM_STORE,
		COSTUME,
		MYBALLOON,
		BUILDUP,
		PASSPORT,
		QUEST,
		UNLOCK,
		MISSION,
		EXIT
	}

	//	캐릭터 (값은 저장되는 번호)
	public enum CharacterInfo {
		/// <summary>
		/// The number of each member is part of the AVATAR_BUY_ and SELECTCHAR keys, so reordering
		/// or inserting members changes which saved data each character reads.
		/// </summary>
		CHAR_DEFAULT,
		CHAR_PARAO,
		CHAR_MOAI,
		CHAR_PENGUIN,
		CHAR_SNOWMAN,
		CHAR_CITYBALL,
		CHAR_PIERROT,
		CHAR_PUMPKIN,
		CHAR_ANUBIZU,
		CHAR_TOMTEMI,
		CHAR_MINIFUGGY,
		CHAR_MAGICIANPOLA,
		CHAR_WITCHBIKI,
		CHAR_CHARLES,
		CHAR_FRANK,
		CHAR_LITTLEM,
		CHAR_TEDD
	}

	//	아이템 (값은 아이템 슬롯 번호: MyBalloonController 의 아이콘 순서)
	public enum ItemInfo {
		AIR_CHARGER,
		BOOSTER,
		SHIELD,
		TIMESTOP,
		RADAR,
		MAGNET
	}

	/// <summary>
	/// Set either by Awake on the first Envirement to wake or by the Instance getter; any later
	/// Envirement that wakes destroys itself.
	/// </summary>
	private static Envirement instance;
	/// <summary>
	/// Lets Init run only once although both Awake and the Instance getter call it. When the getter
	/// adds a new component, Awake runs inside AddComponent and does the load, so the getter's own
	/// Init call returns at once.
	/// </summary>
	private bool isInit = false;

	public static Envirement Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<Envirement>();
				if (instance == null) {
					GameObject obj = new GameObject("Envirement");
					instance = obj.AddComponent<Envirement>();
				}
				DontDestroyOnLoad(instance.gameObject);
				instance.Init();
			}
			return instance;
		}
	}

	void Awake() {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad(gameObject);
			Init();
		} else if (instance != this) {
			// A duplicate from a reloaded scene removes itself, so the first instance keeps its
			// loaded data.
			Destroy(gameObject);
		}
	}

	//	저장 데이터 변조 감지
	public static void Error() {
		Debug.Log("save data error");
		// Goes through Instance, which is assigned before Init starts, so calls made during
		// loading reach this same object and do not build a second one.
		Instance.isHack = true;
	}

	/// <summary>
	/// Set by Error and not cleared anywhere in this class, so it stays true for the rest of the
	/// run once any saved value fails to decode.
	/// </summary>
	public bool isHack = false;

	//	-----------------------------
	//	설정
	//	-----------------------------
	private bool _isBGM, _isSfx, _isVibrate, _isPush;
	private int _isVoice, _isBackground;
	private string _languege;

	/// <summary>
	/// Each setter writes to PlayerPrefs at once. The backing fields are read from PlayerPrefs only
	/// in Init, where these four switches default to on (1).
	/// </summary>
	public bool isBGM {
		get { return _isBGM; }
		set { _isBGM = value; PlayerPrefs.SetInt("BGM", value ? 1 : 0); }
	}
	public bool isSfx {
		get { return _isSfx; }
		set { _isSfx = value; PlayerPrefs.SetInt("SFX", value ? 1 : 0); }
	}
	public bool isVibrate {
		get { return _isVibrate; }
		set { _isVibrate = value; PlayerPrefs.SetInt("VIBRATE", value ? 1 : 0); }
	}
	public bool isPush {
		get { return _isPush; }
		set { _isPush = value; PlayerPrefs.SetInt("PUSH", value ? 1 : 0); }
	}
	//	0: 목소리1, 1: 목소리2
	public int isVoice {
		get { return _isVoice; }
		set { _isVoice = value; PlayerPrefs.SetInt("VOICE", value); }
	}
	//	0: 시간대로, 1: 낮, 2: 밤, 3: 랜덤
	public int isBackground {
		get { return _isBackground; }
		set { _isBackground = value; PlayerPrefs.SetInt("BACKGROUND", value); }
	}
	//	kor, jap, chitrad, chisimp, frn, ger, ital, por, span, rus, 그 외 eng
	public string languege {
		get { return _languege; }
		set { _languege = value; PlayerPrefs.SetString("LANGUEGE", value); }
	}

	//	패치 버전
	public string versioncode {
		// Read straight from PlayerPrefs on every get, with no cached field; it is "0" until
		// something is stored.
		get { return PlayerPrefs.GetString("VERSIONCODE", "0"); }
		set { PlayerPrefs.SetString("VERSIONCODE", value); }
	}

	//	-----------------------------
	//	게임 흐름
	//	-----------------------------
	public PlayerInfo playerInfo;
	public string nextSceneName = string.Empty;
	public float manuBGMTimer = 0;

	//	실행 후 첫 월드맵 팝업 한번
	public bool isGameOn = true;
	public bool isNotice1 = false;
	public bool isPopupWarning = false;

	//	"오늘 보지 않기" 팝업 (끈 날짜를 저장)
	public bool isPopupAd1 {
		get { return GetPopupFlag("POPUP_AD1"); }
		set { SetPopupFlag("POPUP_AD1", value); }
	}
	public bool isPopupTicket {
		get { return GetPopupFlag("POPUP_TICKET"); }
		set { SetPopupFlag("POPUP_TICKET", value); }
	}
	public bool isEventPopup {
		get { return GetPopupFlag("POPUP_EVENT"); }
		set { SetPopupFlag("POPUP_EVENT", value); }
	}

	private string Today() {
		// The invariant culture keeps the text in one format whatever the device locale, so stored
		// and current dates compare as plain strings.
		return DateTime.Now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
	}
	/// <summary>
	/// True (show the popup) unless the stored date equals today. Setting false stores today's
	/// date, so the popup stays hidden until the date changes; setting true stores an empty string.
	/// Example: set false on one day, and on the next day Today() returns a different string, so
	/// the getter is true again.
	/// </summary>
	private bool GetPopupFlag(string key) {
		return !PlayerPrefs.GetString(key, string.Empty).Equals(Today());
	}
	private void SetPopupFlag(string key, bool b) {
		PlayerPrefs.SetString(key, b ? string.Empty : Today());
	}

	//	-----------------------------
	//	포커스
	//	-----------------------------
	private List<Focus> focusStack = new List<Focus>();

	public Focus isFocus {
		get {
			// With nothing pushed, the world map counts as the focus.
			if (focusStack.Count == 0) {
				return Focus.WORLD;
			}
			return focusStack[focusStack.Count - 1];
		}
	}
	public void PushFocus(Focus f) {
		focusStack.Add(f);
	}
	public void PopFocus() {
		// Popping an empty stack is ignored, so an extra PopFocus leaves isFocus at WORLD.
		if (focusStack.Count > 0) {
			focusStack.RemoveAt(focusStack.Count - 1);
		}
	}
	public void FocusClear() {
		focusStack.Clear();
	}

	//	-----------------------------
	//	지역, 스테이지
	//	-----------------------------
	//	지역별 스테이지 수 (드라이드라이, 정글, 얼음, 도시, 공원)
	private readonly int[] stageCounts = { 10, 10, 10, 10, 10 };
	/// <summary>
	/// Filled once in Init, in the same order as stageCounts. The list index is zero-based, while
	/// each AreaInfo.areaIndex is that index plus one.
	/// </summary>
	private List<AreaInfo> areas = new List<AreaInfo>();
	/// <summary>
	/// Init overwrites this with the length of stageCounts.
	/// </summary>
	public int maxArea = 5;
	public int selectArea = 0;

	public void SetSelectArea(int _area) {
		selectArea = _area;
		// Saved for the next launch; Init falls back to area 0 if the saved area is out of range
		// or not open.
		PlayerPrefs.SetInt("SELECTAREA", _area);
	}

	public AreaInfo GetArea(int _area) {
		// Out of range gives null, which the methods below treat as "do nothing".
		if (_area < 0 || _area >= areas.Count) {
			return null;
		}
		return areas[_area];
	}

	//	프리패스 티켓 1장으로 지역 열기
	public void OpenArea(int _area) {
		AreaInfo area = GetArea(_area);
		// Nothing happens, and no ticket is spent, when the area does not exist, is already open
		// or no ticket is left. Otherwise exactly one ticket is spent and the area and its first
		// stage are opened.
		if (area == null || area.isOpen || GetTicket() <= 0) {
			return;
		}
		AddTicket(-1);
		area.OpenArea();
		area.stages[0].SetOpen(true);
	}

	public StageInfo GetStageInfo(int _area, int _stage) {
		AreaInfo area = GetArea(_area);
		// Both indices are zero-based; either one out of range gives null.
		if (area == null || _stage < 0 || _stage >= area.stages.Count) {
			return null;
		}
		return area.stages[_stage];
	}

	//	클리어 기록 (최고 점수, 최고 별)
	public void SetStageScore(int _area, int _stage, int _score, int _star) {
		StageInfo stage = GetStageInfo(_area, _stage);
		if (stage == null) {
			return;
		}
		stage.Init(_score, _star, true, true);
		// GetStageInfo found the stage, so this area is not null. isClear becomes true once the
		// count of cleared stages equals the stage count, for example 10 of 10.
		AreaInfo area = GetArea(_area);
		area.isClear = area.GetAreaClearStage() == area.stages.Count;
	}

	public void SetStageOpen(int _area, int _stage) {
		StageInfo stage = GetStageInfo(_area, _stage);
		// A missing stage or one already open is left alone.
		if (stage == null || stage.isOpen) {
			return;
		}
		stage.SetOpen(true);
	}

	public int GetAllStar() {
		int r = 0;
		for (int i = 0; i < areas.Count; i++) {
			// Total over every area, open or not.
			r += areas[i].GetAreaStar();
		}
		return r;
	}

	public int GetAllScore() {
		// Adds the score of every stage in every area.
		int r = 0;
		for (int i = 0; i < areas.Count; i++) {
			for (int j = 0; j < areas[i].stages.Count; j++) {
				r += areas[i].stages[j].score;
			}
		}
		return r;
	}

	//	게임 배경 하늘
	private readonly string[] areaSkyNames = { "send", "jungle", "ice", "city", "park" };
	public string GetSkySprite(int _area, bool isDay) {
		// Clamping keeps any index inside the five names. Example: (1, true) gives
		// "jungle_sky_day", and (7, false) is clamped to 4 and gives "park_sky_night".
		int a = Mathf.Clamp(_area, 0, areaSkyNames.Length - 1);
		return string.Format("{0}_sky_{1}", areaSkyNames[a], isDay ? "day" : "night");
	}

	//	지역별 게임 배경음
	public List<string> area1BGMs = new List<string> { "Sounds/BGM/area1_bgm1", "Sounds/BGM/area1_bgm2" };
	public List<string> area2BGMs = new List<string> { "Sounds/BGM/area2_bgm1", "Sounds/BGM/area2_bgm2" };
	public List<string> area3BGMs = new List<string> { "Sounds/BGM/area3_bgm1", "Sounds/BGM/area3_bgm2" };
	public List<string> area4BGMs = new List<string> { "Sounds/BGM/area4_bgm1", "Sounds/BGM/area4_bgm2" };
	public List<string> area5BGMs = new List<string> { "Sounds/BGM/area5_bgm1", "Sounds/BGM/area5_bgm2" };

	//	-----------------------------
	//	티켓, 광고 타이머
	//	-----------------------------
	public int GetTicket() {
		return playerInfo.ticket;
	}
	public void AddTicket(int n) {
		// The count never goes below zero. Example: with 2 tickets, AddTicket(-5) leaves 0.
		playerInfo.ticket = Mathf.Max(0, playerInfo.ticket + n);
	}

	public void SetADTimer(DateTime t) {
		// Each of the three setters updates the value in memory and saves it encrypted under its
		// own key; Init reads the same keys back with LoadTime.
		playerInfo.adTimer = t;
		SaveTime("ADTIMER", t);
	}
	public void SetADTimerGem(DateTime t) {
		playerInfo.adTimerGem = t;
		SaveTime("ADTIMER_GEM", t);
	}
	public void SetADTimerGem2(DateTime t) {
		playerInfo.adTimerGem2 = t;
		SaveTime("ADTIMER_GEM2", t);
	}

	private void SaveTime(string key, DateTime t) {
		// ToBinary keeps the DateTime kind along with the ticks, and FromBinary in LoadTime turns
		// the number back into the same DateTime.
		PlayerPrefs.SetString(key, CryptoString.Encrypt(t.ToBinary().ToString()));
	}
	private DateTime LoadTime(string key) {
		// A key that was never saved is not treated as an error: it gives MinValue and leaves
		// isHack alone.
		if (!PlayerPrefs.HasKey(key)) {
			return DateTime.MinValue;
		}
		string val = CryptoStringDecrypt.GetString(PlayerPrefs.GetString(key));
		long bin;
		// Text that cannot be decrypted or is not a whole number marks the save as changed and
		// falls back to MinValue.
		if (val.Equals("error") || !long.TryParse(val, out bin)) {
			Debug.Log(key + " value error");
			Error();
			return DateTime.MinValue;
		}
		return DateTime.FromBinary(bin);
	}

	//	-----------------------------
	//	업그레이드
	//	-----------------------------
	public int upgradeMaxAir = 300;
	public int upgradeMaxWater = 10;
	public int airUpgradeValue = 5;
	public int waterUpgradeValue = 1;
	public int airUpgradeCost = 10;
	public int waterUpgradeCost = 30;

	//	-----------------------------
	//	캐릭터
	//	-----------------------------
	private List<Avatar> avatars = new List<Avatar>();
	public List<Avatar> avatarSellList = new List<Avatar>();

	public Avatar GetAvatar(CharacterInfo _index) {
		// Linear search by character number; null if that character is not in the list.
		for (int i = 0; i < avatars.Count; i++) {
			if (avatars[i].index == _index) {
				return avatars[i];
			}
		}
		return null;
	}

	public Avatar GetSelectAvatar() {
		// Init replaces a missing or unbought selection with the default character, so this is not
		// null after loading.
		return playerInfo.selectBalloon;
	}

	public void SetBuyAvatar(Avatar _a) {
		// A null avatar is ignored. The flag is saved as encrypted "1" under the enum number, for
		// example CHAR_CHARLES (13) goes to "AVATAR_BUY_13".
		if (_a == null) {
			return;
		}
		_a.isBuy = true;
		PlayerPrefs.SetString("AVATAR_BUY_" + (int)_a.index, CryptoString.Encrypt("1"));
	}

	//	산 캐릭터만 선택
	public void SelectBalloon(CharacterInfo _index) {
		Avatar a = GetAvatar(_index);
		// An unknown index is ignored as well. The accepted choice is saved encrypted under
		// SELECTCHAR as the enum number.
		if (a == null || !(a.isBuy || a.isDefault)) {
			return;
		}
		playerInfo.selectBalloon = a;
		PlayerPrefs.SetString("SELECTCHAR", CryptoString.Encrypt(((int)_index).ToString()));
	}

	private Avatar AddAvatar(string sprite, string ani, string _name, int cost, CharacterInfo index, Color col, bool isDefault, float dair) {
		Avatar a = new Avatar(sprite, ani, _name, cost, index, col, isDefault, dair);
		avatars.Add(a);
		// Every avatar goes into both lists, in the order of the AddAvatar calls, not the enum
		// order.
		avatarSellList.Add(a);
		return a;
	}

	//	캐릭터 목록: 기본(무료), 젬으로 사는 캐릭터, 면세점 패키지 전용(cost -1)
	private void InitAvatars() {
		Avatar a;
		// Listed first, so avatars[0] and avatarSellList[0] are the default character.
		AddAvatar("costume_default", "Animator/Balloon_Default", "Floaty", 0, CharacterInfo.CHAR_DEFAULT, Color.white, true, 0.5f);

		a = AddAvatar("costume_charles", "Animator/Balloon_Charles", "Charles", 100, CharacterInfo.CHAR_CHARLES, new Color(1f, 0.8f, 0.4f), false, 0.5f);
		a.AddAbility(new Ability(Ability.AbilityType.MOVE_SPEEDUP, 5));
		a = AddAvatar("costume_frank", "Animator/Balloon_Frank", "Frank", 150, CharacterInfo.CHAR_FRANK, new Color(0.6f, 1f, 0.6f), false, 0.6f);
		a.AddAbility(new Ability(Ability.AbilityType.AIR_BUILDUP, 5));
		a = AddAvatar("costume_littlem", "Animator/Balloon_LittleM", "Little M", 200, CharacterInfo.CHAR_LITTLEM, new Color(1f, 0.6f, 0.8f), false, 0.5f);
		a.AddAbility(new Ability(Ability.AbilityType.SHIELD_TIMEUP, 2));
		a.AddAbility(new Ability(Ability.AbilityType.RADAR_TIMEUP, 2));
		a = AddAvatar("costume_tedd", "Animator/Balloon_Tedd", "Tedd", 300, CharacterInfo.CHAR_TEDD, new Color(0.8f, 0.6f, 0.4f), false, 0.7f);
		a.AddAbility(new Ability(Ability.AbilityType.AIRCHARGER_SIZEUP, 5));
		a.AddAbility(new Ability(Ability.AbilityType.MAGNET_TIMEUP, 2));

		a = AddAvatar("costume_parao", "Animator/Balloon_Parao", "Parapara", -1, CharacterInfo.CHAR_PARAO, new Color(1f, 0.9f, 0.3f), false, 0.6f);
		a.AddAbility(new Ability(Ability.AbilityType.MAGNET_TIMEUP, 3));
		a.AddAbility(new Ability(Ability.AbilityType.RADAR_TIMEUP, 3));
		a = AddAvatar("costume_moai", "Animator/Balloon_Moai", "Moain", -1, CharacterInfo.CHAR_MOAI, new Color(0.7f, 0.7f, 0.7f), false, 0.6f);
		a.AddAbility(new Ability(Ability.AbilityType.AIR_BUILDUP, 10));
		a.AddAbility(new Ability(Ability.AbilityType.MAGNET_TIMEUP, 3));
		a = AddAvatar("costume_snowman", "Animator/Balloon_Snowman", "Snowman", -1, CharacterInfo.CHAR_SNOWMAN, new Color(0.8f, 0.9f, 1f), false, 0.6f);
		a.AddAbility(new Ability(Ability.AbilityType.TIMESTOP_TIMEUP, 3));
		a.AddAbility(new Ability(Ability.AbilityType.MAGNET_TIMEUP, 3));
		a = AddAvatar("costume_cityball", "Animator/Balloon_Cityball", "Cityball", -1, CharacterInfo.CHAR_CITYBALL, new Color(0.4f, 0.7f, 1f), false, 0.6f);
		a.AddAbility(new Ability(Ability.AbilityType.MOVE_SPEEDUP, 10));
		a.AddAbility(new Ability(Ability.AbilityType.SPEEDUP_TIMEUP, 3));
		a = AddAvatar("costume_pierrot", "Animator/Balloon_Pierrot", "Pierroll", -1, CharacterInfo.CHAR_PIERROT, new Color(1f, 0.4f, 0.4f), false, 0.6f);
		a.AddAbility(new Ability(Ability.AbilityType.SHIELD_TIMEUP, 3));
		a.AddAbility(new Ability(Ability.AbilityType.MAGNET_TIMEUP, 3));
		a = AddAvatar("costume_pumpkin", "Animator/Balloon_Pumpkin", "Pumpkin", -1, CharacterInfo.CHAR_PUMPKIN, new Color(1f, 0.6f, 0.2f), false, 0.7f);
		a.AddAbility(new Ability(Ability.AbilityType.AIR_BUILDUP, 10));
		a.AddAbility(new Ability(Ability.AbilityType.SPEEDUP_TIMEUP, 3));
		a = AddAvatar("costume_anubizu", "Animator/Balloon_Anubizu", "Anubizu", -1, CharacterInfo.CHAR_ANUBIZU, new Color(1f, 0.85f, 0.3f), false, 0.8f);
		a.AddAbility(new Ability(Ability.AbilityType.SHIELD_TIMEUP, 5));
		a.AddAbility(new Ability(Ability.AbilityType.RADAR_TIMEUP, 5));
		a.AddAbility(new Ability(Ability.AbilityType.AIR_BUILDUP, 10));
		a = AddAvatar("costume_tomtemi", "Animator/Balloon_Tomtemi", "Totemi", -1, CharacterInfo.CHAR_TOMTEMI, new Color(0.6f, 0.4f, 0.2f), false, 0.8f);
		a.AddAbility(new Ability(Ability.AbilityType.TIMESTOP_TIMEUP, 5));
		a.AddAbility(new Ability(Ability.AbilityType.RADAR_TIMEUP, 5));
		a.AddAbility(new Ability(Ability.AbilityType.AIRCHARGER_SIZEUP, 10));
		a = AddAvatar("costume_penguin", "Animator/Balloon_Penguin", "Pengu", -1, CharacterInfo.CHAR_PENGUIN, new Color(0.3f, 0.5f, 0.9f), false, 0.8f);
		a.AddAbility(new Ability(Ability.AbilityType.SHIELD_TIMEUP, 5));
		a.AddAbility(new Ability(Ability.AbilityType.MOVE_SPEEDUP, 10));
		a.AddAbility(new Ability(Ability.AbilityType.RADAR_TIMEUP, 5));
		a = AddAvatar("costume_minifuggy", "Animator/Balloon_Minifuggy", "Mini Puggy", -1, CharacterInfo.CHAR_MINIFUGGY, new Color(0.9f, 0.7f, 0.5f), false, 0.8f);
		a.AddAbility(new Ability(Ability.AbilityType.MAGNET_TIMEUP, 5));
		a.AddAbility(new Ability(Ability.AbilityType.SPEEDUP_TIMEUP, 5));
		a.AddAbility(new Ability(Ability.AbilityType.AIR_BUILDUP, 10));
		a = AddAvatar("costume_magicianpola", "Animator/Balloon_MagicianPola", "Magic Pola", -1, CharacterInfo.CHAR_MAGICIANPOLA, new Color(0.7f, 0.4f, 1f), false, 1.0f);
		a.AddAbility(new Ability(Ability.AbilityType.TIMESTOP_TIMEUP, 5));
		a.AddAbility(new Ability(Ability.AbilityType.MAGNET_TIMEUP, 5));
		a.AddAbility(new Ability(Ability.AbilityType.AIRCHARGER_SIZEUP, 10));
		a = AddAvatar("costume_witchbiki", "Animator/Balloon_WitchBiki", "Witch Biki", -1, CharacterInfo.CHAR_WITCHBIKI, new Color(0.5f, 0.2f, 0.6f), false, 1.0f);
		a.AddAbility(new Ability(Ability.AbilityType.SHIELD_TIMEUP, 5));
		a.AddAbility(new Ability(Ability.AbilityType.SPEEDUP_TIMEUP, 5));
		a.AddAbility(new Ability(Ability.AbilityType.MOVE_SPEEDUP, 10));

		//	구입 여부 불러오기 (기본 캐릭터는 항상 보유)
		for (int i = 0; i < avatars.Count; i++) {
			if (avatars[i].isDefault) {
				avatars[i].isBuy = true;
				continue;
			}
			// A missing key reads as encrypted "0", so a character that was never bought loads as
			// not bought and raises no error.
			string val = PlayerPrefs.GetString("AVATAR_BUY_" + (int)avatars[i].index, CryptoString.Encrypt("0"));
			string dec = CryptoStringDecrypt.GetString(val);
			if (dec.Equals("error")) {
				Debug.Log(string.Format("avatar{0} buy value error", (int)avatars[i].index));
				Error();
				// A value that cannot be decrypted marks the save as changed and the character
				// loads as not bought.
				dec = "0";
			}
			// Only the exact text "1" counts as bought.
			avatars[i].isBuy = dec.Equals("1");
		}
	}

	//	-----------------------------
	//	상점 목록 (StoreItem.index 로 찾음)
	//	0~5, 63~68 은 인앱 젬 (InAppStoreController 가 가격을 씀)
	//	-----------------------------
	public List<StoreItemInfo> storeItemList = new List<StoreItemInfo>();

	/// <summary>
	/// An item's index is its position in storeItemList. Mileage defaults to 0, and both flags
	/// default to false.
	/// </summary>
	private void AddStoreItem(StoreItemInfo.Category c, string key, float money, int mileage = 0, bool hit = false, bool best = false) {
		StoreItemInfo info = new StoreItemInfo();
		info.Init(c, key, money, mileage, hit, best);
		storeItemList.Add(info);
	}

	/// <summary>
	/// Each call appends one entry, so adding or removing a line here shifts the index of every
	/// item after it, and StoreItem.index finds items by that index.
	/// </summary>
	private void InitStoreItems() {
		// Short local names for the categories, used only to keep the list below readable.
		StoreItemInfo.Category GEM = StoreItemInfo.Category.CATEGORY_GEM;
		StoreItemInfo.Category ITEM = StoreItemInfo.Category.CATEGORY_ITEM;
		StoreItemInfo.Category HEART = StoreItemInfo.Category.CATEGORY_HEART;
		StoreItemInfo.Category DUTY = StoreItemInfo.Category.CATEGORY_DUTY;

		//	0~5 젬 (실제 가격, 달러)
		AddStoreItem(GEM, "gem_20", 0.99f);
		AddStoreItem(GEM, "gem_45", 1.99f);
		AddStoreItem(GEM, "gem_94", 3.99f);
		AddStoreItem(GEM, "gem_196", 7.99f, 0, true);
		AddStoreItem(GEM, "gem_410", 15.99f);
		AddStoreItem(GEM, "gem_850", 29.99f, 0, false, true);
		//	6~11 아이템 1개 (젬)
		AddStoreItem(ITEM, "itemshield", 3);
		AddStoreItem(ITEM, "itembooster", 3);
		AddStoreItem(ITEM, "itemmagnetic", 3);
		AddStoreItem(ITEM, "itemtimestopper", 3);
		AddStoreItem(ITEM, "itemcompass", 2);
		AddStoreItem(ITEM, "itemaircharger", 3);
		//	12~16 하트 (젬)
		AddStoreItem(HEART, "heart_TrainingPack", 10);
		AddStoreItem(HEART, "heart_MiddlePack", 18);
		AddStoreItem(HEART, "heart_BigPack", 34, 0, true);
		AddStoreItem(HEART, "heart_JumboPack", 64);
		AddStoreItem(HEART, "heart_GiantPack", 120, 0, false, true);
		//	17~22 아이템 6개
		AddStoreItem(ITEM, "itemshieldx6", 15);
		AddStoreItem(ITEM, "itemboosterx6", 15);
		AddStoreItem(ITEM, "itemmagneticx6", 15);
		AddStoreItem(ITEM, "itemtimestopperx6", 15);
		AddStoreItem(ITEM, "itemcompassx6", 10);
		AddStoreItem(ITEM, "itemairchargerx6", 15, 0, true);
		//	23~28 아이템 13개
		AddStoreItem(ITEM, "itemshieldx13", 30);
		AddStoreItem(ITEM, "itemboosterx13", 30);
		AddStoreItem(ITEM, "itemmagneticx13", 30);
		AddStoreItem(ITEM, "itemtimestopperx13", 30);
		AddStoreItem(ITEM, "itemcompassx13", 20);
		AddStoreItem(ITEM, "itemairchargerx13", 30, 0, false, true);
		//	29~33 면세점 (젬, 마일리지)
		AddStoreItem(DUTY, "freepassticket", 30, 30);
		AddStoreItem(DUTY, "starterpack", 50, 100, true);
		AddStoreItem(DUTY, "speedsterpack", 80, 150);
		AddStoreItem(DUTY, "collectorpack", 80, 150);
		AddStoreItem(DUTY, "explorerpack", 120, 250, false, true);
		//	34~37 업그레이드 패키지 (젬)
		AddStoreItem(DUTY, "rookiepack", 50);
		AddStoreItem(DUTY, "veteranpack", 100);
		AddStoreItem(DUTY, "elitepack", 200, 0, true);
		AddStoreItem(DUTY, "masterpack", 400, 0, false, true);
		//	38~61 캐릭터 패키지 (젬, 마일리지)
		AddStoreItem(DUTY, "paraparapack", 150, 300);
		AddStoreItem(DUTY, "paraparapack2", 100, 200);
		AddStoreItem(DUTY, "moainpack", 150, 300);
		AddStoreItem(DUTY, "moainpack2", 100, 200);
		AddStoreItem(DUTY, "snowmanpack", 150, 300);
		AddStoreItem(DUTY, "snowmanpack2", 100, 200);
		AddStoreItem(DUTY, "cityballpack", 150, 300);
		AddStoreItem(DUTY, "cityballpack2", 100, 200);
		AddStoreItem(DUTY, "pierrollpack", 150, 300);
		AddStoreItem(DUTY, "pierrollpack2", 100, 200);
		AddStoreItem(DUTY, "pumpkinpack", 150, 300);
		AddStoreItem(DUTY, "pumpkinpack2", 100, 200);
		AddStoreItem(DUTY, "anubizupack", 250, 500);
		AddStoreItem(DUTY, "anubizupack2", 180, 350);
		AddStoreItem(DUTY, "totemipack", 250, 500);
		AddStoreItem(DUTY, "totemipack2", 180, 350);
		AddStoreItem(DUTY, "pengupack", 250, 500);
		AddStoreItem(DUTY, "pengupack2", 180, 350);
		AddStoreItem(DUTY, "minipuggypack", 250, 500);
		AddStoreItem(DUTY, "minipuggypack2", 180, 350);
		AddStoreItem(DUTY, "magicpolapack", 300, 600);
		AddStoreItem(DUTY, "magicpolapack2", 220, 450);
		AddStoreItem(DUTY, "witchbikipack", 300, 600);
		AddStoreItem(DUTY, "witchbikipack2", 220, 450);
		//	62 빈 자리 (인앱 인덱스 63~68 을 맞추기 위함, 파는 물건 없음)
		AddStoreItem(StoreItemInfo.Category.CATEGORY_COUNT, string.Empty, 0);
		//	63~68 젬 (실제 가격, 달러)
		AddStoreItem(GEM, "gem_640", 23.99f);
		AddStoreItem(GEM, "gem_1220", 41.99f);
		AddStoreItem(GEM, "gem_1590", 53.99f);
		AddStoreItem(GEM, "gem_1960", 65.99f);
		AddStoreItem(GEM, "gem_2330", 77.99f);
		AddStoreItem(GEM, "gem_3200", 99.99f, 0, false, true);
	}

	//	-----------------------------
	//	초기화: 저장된 설정과 진행 불러오기
	//	-----------------------------
	private void Init() {
		// Awake and the Instance getter both call this, so a second call must return at once.
		if (isInit) {
			return;
		}
		isInit = true;

		// Settings never saved default to on for the four switches, to 0 for voice and background.
		_isBGM = PlayerPrefs.GetInt("BGM", 1) == 1;
		_isSfx = PlayerPrefs.GetInt("SFX", 1) == 1;
		_isVibrate = PlayerPrefs.GetInt("VIBRATE", 1) == 1;
		_isPush = PlayerPrefs.GetInt("PUSH", 1) == 1;
		_isVoice = PlayerPrefs.GetInt("VOICE", 0);
		_isBackground = PlayerPrefs.GetInt("BACKGROUND", 0);
		// The device language is used only when no language has been saved.
		_languege = PlayerPrefs.GetString("LANGUEGE", SystemLanguege());

		// Characters must exist before playerInfo, so that the fallback below can find
		// CHAR_DEFAULT through GetAvatar.
		InitAvatars();
		InitStoreItems();

		playerInfo = new PlayerInfo();
		playerInfo.Init();
		// A missing selection, or one for a character not bought, falls back to the free default
		// character.
		if (playerInfo.selectBalloon == null || !playerInfo.selectBalloon.isBuy) {
			playerInfo.selectBalloon = GetAvatar(CharacterInfo.CHAR_DEFAULT);
		}
		// These write into playerInfo, so they must come after it is created.
		playerInfo.adTimer = LoadTime("ADTIMER");
		playerInfo.adTimerGem = LoadTime("ADTIMER_GEM");
		playerInfo.adTimerGem2 = LoadTime("ADTIMER_GEM2");

		//	지역 (첫 지역은 항상 열림), 스테이지
		maxArea = stageCounts.Length;
		for (int i = 0; i < maxArea; i++) {
			AreaInfo area = new AreaInfo();
			// Areas and stages are numbered from one here. Example: i = 0 gives areaIndex 1, the
			// key "AREA1_OPEN", and stage numbers 1 to 10 for GetFlowerCount.
			area.areaIndex = i + 1;
			for (int j = 0; j < stageCounts[i]; j++) {
				area.stages.Add(new StageInfo(i + 1, j + 1, GetFlowerCount(i + 1, j + 1)));
			}
			// A missing key reads as encrypted "0", meaning closed.
			string val = PlayerPrefs.GetString("AREA" + area.areaIndex + "_OPEN", CryptoString.Encrypt("0"));
			string dec = CryptoStringDecrypt.GetString(val);
			if (dec.Equals("error")) {
				Debug.Log(string.Format("area{0} open value error", area.areaIndex));
				Error();
				dec = "0";
			}
			// The first area is open whatever was saved.
			area.isOpen = (i == 0) || dec.Equals("1");
			area.isClear = area.GetAreaClearStage() == area.stages.Count;
			//	마지막으로 열린 스테이지에서 시작
			for (int j = 0; j < area.stages.Count; j++) {
				// The loop keeps overwriting, so the last open stage wins. If no stage is open,
				// selectStage is left as it was.
				if (area.stages[j].isOpen) {
					area.selectStage = j;
				}
			}
			areas.Add(area);
		}
		selectArea = PlayerPrefs.GetInt("SELECTAREA", 0);
		// A saved area that is out of range or still locked falls back to the first area.
		if (GetArea(selectArea) == null || !GetArea(selectArea).isOpen) {
			selectArea = 0;
		}
	}

	//	스테이지 목표: 스테이지 데이터에 놓인 꽃 수
	private int GetFlowerCount(int _area, int _stage) {
		// Example: area 2, stage 3 loads "Date/203_build", and area 1, stage 10 loads
		// "Date/110_build", because {1:00} pads the stage number to at least two digits.
		TextAsset file = Resources.Load(string.Format("Date/{0}{1:00}_build", _area, _stage)) as TextAsset;
		int count = 0;
		foreach (string line in file.text.Split('\n')) {
			// Only the text before the first '|' of each line is compared with the two flower
			// paths; each match counts one flower.
			string pt = line.Split('|')[0];
			if (pt.Equals("pt:Game/Stage/Flower") || pt.Equals("pt:Game/Stage/Flower3")) {
				count++;
			}
		}
		return count;
	}

	//	기기 언어 -> 게임 언어 코드
	private string SystemLanguege() {
		// Used only as the default when no language has been saved.
		CultureInfo c = CultureInfo.CurrentUICulture;
		switch (c.TwoLetterISOLanguageName) {
			case "ko": return "kor";
			case "ja": return "jap";
			case "zh":
				// Traditional script is picked from the culture name. Example: "zh-TW" gives
				// chitrad, and "zh-CN" gives chisimp.
				if (c.Name.Contains("Hant") || c.Name.EndsWith("TW") || c.Name.EndsWith("HK") || c.Name.EndsWith("MO")) {
					return "chitrad";
				}
				return "chisimp";
			case "fr": return "frn";
			case "de": return "ger";
			case "it": return "ital";
			case "pt": return "por";
			case "es": return "span";
			case "ru": return "rus";
			default: return "eng";
		}
	}
}
