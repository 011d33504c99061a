/*
 * Drives the options panel. On start it pushes the OPTION focus and copies the stored flags and
 * indices from Envirement.Instance into the toggle buttons. After that, each button handler plays
 * a click sound and writes one setting back to Envirement.Instance. Background and voice buttons
 * act as radio groups whose selected position is the stored integer, while SetPush rebuilds the
 * whole schedule of local notifications in the current language code. Close pops the focus pushed
 * in Start and destroys the panel.
 */
using UnityEngine;

public class OptionController : MonoBehaviour
{
	/// <summary>
	/// Looked up once in Start by the SFX tag; every handler below plays through it, so none of
	/// them can run before Start has set it.
	/// </summary>
	SFXController sfxcontroller;
	/// <summary>
	/// Four on/off toggles, each mirroring one boolean flag on Envirement.Instance.
	/// </summary>
	[SerializeField]
	ToggleButton bgm, sfx, push, vibrate;
	/// <summary>
	/// Radio group for the background mode; a button's position in the array is the value stored in
	/// isBackground, and the handlers below write 0 to 3.
	/// </summary>
	[SerializeField]
	ToggleButton[] bgsetBtn;
	/// <summary>
	/// Radio group for the voice choice; a button's position in the array is the value stored in
	/// isVoice, and the handlers below write 0 or 1.
	/// </summary>
	[SerializeField]
	ToggleButton[] voiceBtn;


    // Use this for initialization
    void Start ()
	{
		// Pushed first so the Escape check in Update sees OPTION as the current focus; Close pops
		// it again.
		Envirement.Instance.PushFocus(Envirement.Focus.OPTION);
		// GetComponent is called on the found object directly, so a scene without an object tagged
		// SFX stops Start here with a null reference.
		sfxcontroller = GameObject.FindGameObjectWithTag ("SFX").GetComponent<SFXController>();
		// Each toggle is initialised before its value is set from the stored flag.
		bgm.Init ();
		bgm.SetValue (Envirement.Instance.isBGM);
		sfx.Init ();
		sfx.SetValue (Envirement.Instance.isSfx);
		push.Init ();
		push.SetValue (Envirement.Instance.isPush);
		vibrate.Init ();
		vibrate.SetValue (Envirement.Instance.isVibrate);
		// Only the button whose index equals isBackground is turned on. For example, isBackground
		// = 2 with four buttons gives off, off, on, off. A stored value outside the array range
		// leaves every button off.
		for (int i = 0; i < bgsetBtn.Length; i++) {
			if (i == Envirement.Instance.isBackground) {
				bgsetBtn [i].SetValue (true);
			}
			else {
				bgsetBtn [i].SetValue (false);
			}
			// Runs here once per button, after its value is set; the background handlers below
			// call SetValue without it.
			bgsetBtn [i].DeleteEventDelegate ();

		}

		// Same selection rule as the background loop, keyed on isVoice.
		for (int i = 0; i < voiceBtn.Length; i++) {
			if (i == Envirement.Instance.isVoice) {
				voiceBtn [i].SetValue (true);
			}
			else {
				voiceBtn [i].SetValue (false);
			}
			voiceBtn [i].DeleteEventDelegate ();
		}

    }

    // Update is called once per frame
    void Update()
    {
        // Escape closes the panel only while OPTION is the current focus; with a different focus
        // value current, the key is ignored here.
        if (Input.GetKeyDown(KeyCode.Escape) && Envirement.Instance.isFocus == Envirement.Focus.OPTION)
        {
			Close ();
        }
    }

	/// <summary>
	/// The stored flag is the negation of the toggle's isValue as read when the handler runs, not
	/// the toggle's value itself; the same holds for the other three toggles.
	/// </summary>
	public void SetBGM(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
		Envirement.Instance.isBGM = !bgm.isValue;
	}

	public void SetSFX(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
		Envirement.Instance.isSfx = !sfx.isValue;
	}

	public void SetPush(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
		// The new push flag is written first because the branch below reads it back to decide
		// between scheduling and clearing.
		Envirement.Instance.isPush = !push.isValue;

		//--------------------------Local Push가 있을 경우-------------------------//
		if (Envirement.Instance.isPush) {
			// All pending notifications are cleared first and each kind is then scheduled again,
			// so turning push on starts from an empty schedule.
			LocalNotificationController.Instance.ClearNotifAll ();

			//하트
			if (Envirement.Instance.isPush && Envirement.Instance.playerInfo.heart < 5) {
				// The language code picks the message text; a code not listed in this chain
				// schedules no heart notification, and the same holds for every chain below.
				if (Envirement.Instance.languege.Equals ("kor")) {
					LocalNotificationController.Instance.AddNotif ("heart", Envirement.Instance.playerInfo.heartTimer.AddMinutes (Mathf.Clamp (4 - Envirement.Instance.playerInfo.heart, 0, 4) * 20 + 40), "하트가 가득 찼습니다.", "heart");
				} else if (Envirement.Instance.languege.Equals ("eng")) {
					LocalNotificationController.Instance.AddNotif ("heart", Envirement.Instance.playerInfo.heartTimer.AddMinutes (Mathf.Clamp (4 - Envirement.Instance.playerInfo.heart, 0, 4) * 20 + 40), "Full of Hearts.", "heart");
				} else if (Envirement.Instance.languege.Equals ("chisimp")) {
					LocalNotificationController.Instance.AddNotif ("heart", Envirement.Instance.playerInfo.heartTimer.AddMinutes (Mathf.Clamp (4 - Envirement.Instance.playerInfo.heart, 0, 4) * 20 + 40), "心已满格。", "heart");
				} else if (Envirement.Instance.languege.Equals ("chitrad")) {
					LocalNotificationController.Instance.AddNotif ("heart", Envirement.Instance.playerInfo.heartTimer.AddMinutes (Mathf.Clamp (4 - Envirement.Instance.playerInfo.heart, 0, 4) * 20 + 40), "心已滿格。", "heart");
				} else if (Envirement.Instance.languege.Equals ("jap")) {
					LocalNotificationController.Instance.AddNotif ("heart", Envirement.Instance.playerInfo.heartTimer.AddMinutes (Mathf.Clamp (4 - Envirement.Instance.playerInfo.heart, 0, 4) * 20 + 40), "ハートがいっぱいになりました。", "heart");
				} else if (Envirement.Instance.languege.Equals ("frn")) {
					LocalNotificationController.Instance.AddNotif ("heart", Envirement.Instance.playerInfo.heartTimer.AddMinutes (Mathf.Clamp (4 - Envirement.Instance.playerInfo.heart, 0, 4) * 20 + 40), "Plein de cœurs.", "heart");
				} else if (Envirement.Instance.languege.Equals ("ger")) {
					LocalNotificationController.Instance.AddNotif ("heart", Envirement.Instance.playerInfo.heartTimer.AddMinutes (Mathf.Clamp (4 - Envirement.Instance.playerInfo.heart, 0, 4) * 20 + 40), "Voll von Herzen.", "heart");
				} else if (Envirement.Instance.languege.Equals ("ital")) {
					LocalNotificationController.Instance.AddNotif ("heart", Envirement.Instance.playerInfo.heartTimer.AddMinutes (Mathf.Clamp (4 - Envirement.Instance.playerInfo.heart, 0, 4) * 20 + 40), "Pieno di Cuori.", "heart");
				} else if (Envirement.Instance.languege.Equals ("por")) {
					LocalNotificationController.Instance.AddNotif ("heart", Envirement.Instance.playerInfo.heartTimer.AddMinutes (Mathf.Clamp (4 - Envirement.Instance.playerInfo.heart, 0, 4) * 20 + 40), "Cheio de corações.", "heart");
				} else if (Envirement.Instance.languege.Equals ("span")) {
					LocalNotificationController.Instance.AddNotif ("heart", Envirement.Instance.playerInfo.heartTimer.AddMinutes (Mathf.Clamp (4 - Envirement.Instance.playerInfo.heart, 0, 4) * 20 + 40), "Lleno de Corazones.", "heart");
				} else if (Envirement.Instance.languege.Equals ("rus")) {
					LocalNotificationController.Instance.AddNotif ("heart", Envirement.Instance.playerInfo.heartTimer.AddMinutes (Mathf.Clamp (4 - Envirement.Instance.playerInfo.heart, 0, 4) * 20 + 40), "Полно сердец.", "heart");
				}
			} else {
				// Reached with 5 or more hearts, so no heart notification stays pending.
				LocalNotificationController.Instance.ClearNotif ("heart");
			}

			//포츈쿠키
			System.DateTime now = System.DateTime.Now;
			// uptime is 9:00 today, and AddDays(1) moves the fortune notice to 9:00 tomorrow
			// whatever the current hour. For example, at 22:30 on the 3rd it is set for 9:00 on
			// the 4th; AddDays also rolls over month and year ends.
			System.DateTime uptime = new System.DateTime (now.Year, now.Month, now.Day, 9, 0, 0);
			LocalNotificationController.Instance.ClearNotif ("fortune");
			if (Envirement.Instance.languege.Equals ("kor")) {
				LocalNotificationController.Instance.AddNotif ("fortune", uptime.AddDays (1), "포춘쿠키가 도착했어요!", "fortune");
			} else if (Envirement.Instance.languege.Equals ("eng")) {
				LocalNotificationController.Instance.AddNotif ("fortune", uptime.AddDays (1), "A fortune cookie has arrived!", "fortune");
			} else if (Envirement.Instance.languege.Equals ("chisimp")) {
				LocalNotificationController.Instance.AddNotif ("fortune", uptime.AddDays (1), "幸运饼干来了！", "fortune");
			} else if (Envirement.Instance.languege.Equals ("chitrad")) {
				LocalNotificationController.Instance.AddNotif ("fortune", uptime.AddDays (1), "幸運餅乾來了！", "fortune");
			} else if (Envirement.Instance.languege.Equals ("jap")) {
				LocalNotificationController.Instance.AddNotif ("fortune", uptime.AddDays (1), "フォーチュンクッキーが到着しました!", "fortune");
			} else if (Envirement.Instance.languege.Equals ("frn")) {
				LocalNotificationController.Instance.AddNotif ("fortune", uptime.AddDays (1), "Un biscuit de fortune est arrivé !", "fortune");
			} else if (Envirement.Instance.languege.Equals ("ger")) {
				LocalNotificationController.Instance.AddNotif ("fortune", uptime.AddDays (1), "Ein Glückskeks ist angekommen!", "fortune");
			} else if (Envirement.Instance.languege.Equals ("ital")) {
				LocalNotificationController.Instance.AddNotif ("fortune", uptime.AddDays (1), "Un biscotto felice è arrivato!", "fortune");
			} else if (Envirement.Instance.languege.Equals ("por")) {
				LocalNotificationController.Instance.AddNotif ("fortune", uptime.AddDays (1), "Um bolinho de fortuna chegou!", "fortune");
			} else if (Envirement.Instance.languege.Equals ("span")) {
				LocalNotificationController.Instance.AddNotif ("fortune", uptime.AddDays (1), "¡Una galleta de la fortuna ha llegado!", "fortune");
			} else if (Envirement.Instance.languege.Equals ("rus")) {
				LocalNotificationController.Instance.AddNotif ("fortune", uptime.AddDays (1), "Прибыло печенье удачи!", "fortune");
			}


			//임무
			if (now.Hour < 15) {
				LocalNotificationController.Instance.ClearNotif ("mission");
				if (Envirement.Instance.languege.Equals ("kor")) {
					LocalNotificationController.Instance.AddNotif ("mission", new System.DateTime (now.Year, now.Month, now.Day, 15, 0, 0), "미션을 플레이 하고 보상을 받으세요!", "mission");
				} else if (Envirement.Instance.languege.Equals ("eng")) {
					LocalNotificationController.Instance.AddNotif ("mission", new System.DateTime (now.Year, now.Month, now.Day, 15, 0, 0), "Play the mission and Get rewards!", "mission");
				} else if (Envirement.Instance.languege.Equals ("chisimp")) {
					LocalNotificationController.Instance.AddNotif ("mission", new System.DateTime (now.Year, now.Month, now.Day, 15, 0, 0), "完成任务获得奖励！", "mission");
				} else if (Envirement.Instance.languege.Equals ("chitrad")) {
					LocalNotificationController.Instance.AddNotif ("mission", new System.DateTime (now.Year, now.Month, now.Day, 15, 0, 0), "完成任務獲得獎勵！", "mission");
				} else if (Envirement.Instance.languege.Equals ("jap")) {
					LocalNotificationController.Instance.AddNotif ("mission", new System.DateTime (now.Year, now.Month, now.Day, 15, 0, 0), "ミッションをプレーして報賞をもらおう!", "mission");
				} else if (Envirement.Instance.languege.Equals ("frn")) {
					LocalNotificationController.Instance.AddNotif ("mission", new System.DateTime (now.Year, now.Month, now.Day, 15, 0, 0), "Jouez la mission et obtenez les prix!", "mission");
				} else if (Envirement.Instance.languege.Equals ("ger")) {
					LocalNotificationController.Instance.AddNotif ("mission", new System.DateTime (now.Year, now.Month, now.Day, 15, 0, 0), "Spielen Sie Mission und Bekommen Sie Belohnungen!", "mission");
				} else if (Envirement.Instance.languege.Equals ("ital")) {
					LocalNotificationController.Instance.AddNotif ("mission", new System.DateTime (now.Year, now.Month, now.Day, 15, 0, 0), "Esegui la missione per Ricevere premi!", "mission");
				} else if (Envirement.Instance.languege.Equals ("por")) {
					LocalNotificationController.Instance.AddNotif ("mission", new System.DateTime (now.Year, now.Month, now.Day, 15, 0, 0), "Jogue a missão e obtenha recompensas!", "mission");
				} else if (Envirement.Instance.languege.Equals ("span")) {
					LocalNotificationController.Instance.AddNotif ("mission", new System.DateTime (now.Year, now.Month, now.Day, 15, 0, 0), "¡Pasar la misión y recibir un premio!", "mission");
				} else if (Envirement.Instance.languege.Equals ("rus")) {
					LocalNotificationController.Instance.AddNotif ("mission", new System.DateTime (now.Year, now.Month, now.Day, 15, 0, 0), "Пройти миссию и получить награды!", "mission");
				}
			}

			//정오무료
			if (now.Hour < 12) {
				LocalNotificationController.Instance.ClearNotif ("game1");
				if (Envirement.Instance.languege.Equals ("kor")) {
					LocalNotificationController.Instance.AddNotif ("game1", new System.DateTime (now.Year, now.Month, now.Day, 12, 0, 0), "함께 풍선을 날려 보아요!", "game1");
				} else if (Envirement.Instance.languege.Equals ("eng")) {
					LocalNotificationController.Instance.AddNotif ("game1", new System.DateTime (now.Year, now.Month, now.Day, 12, 0, 0), "Let's fly the balloons together!", "game1");
				} else if (Envirement.Instance.languege.Equals ("chisimp")) {
					LocalNotificationController.Instance.AddNotif ("game1", new System.DateTime (now.Year, now.Month, now.Day, 12, 0, 0), "一起让气球飞吧！", "game1");
				} else if (Envirement.Instance.languege.Equals ("chitrad")) {
					LocalNotificationController.Instance.AddNotif ("game1", new System.DateTime (now.Year, now.Month, now.Day, 12, 0, 0), "一起讓氣球飛吧！", "game1");
				} else if (Envirement.Instance.languege.Equals ("jap")) {
					LocalNotificationController.Instance.AddNotif ("game1", new System.DateTime (now.Year, now.Month, now.Day, 12, 0, 0), "一緒に風船を飛ばしてみよう!", "game1");
				} else if (Envirement.Instance.languege.Equals ("frn")) {
					LocalNotificationController.Instance.AddNotif ("game1", new System.DateTime (now.Year, now.Month, now.Day, 12, 0, 0), "Volons les ballons ensemble !", "game1");
				} else if (Envirement.Instance.languege.Equals ("ger")) {
					LocalNotificationController.Instance.AddNotif ("game1", new System.DateTime (now.Year, now.Month, now.Day, 12, 0, 0), "Lassen wir uns die Ballons zusammen fliegen!", "game1");
				} else if (Envirement.Instance.languege.Equals ("ital")) {
					LocalNotificationController.Instance.AddNotif ("game1", new System.DateTime (now.Year, now.Month, now.Day, 12, 0, 0), "Voliamo con palloni insieme!", "game1");
				} else if (Envirement.Instance.languege.Equals ("por")) {
					LocalNotificationController.Instance.AddNotif ("game1", new System.DateTime (now.Year, now.Month, now.Day, 12, 0, 0), "Vamos voar os balões conjuntamente!", "game1");
				} else if (Envirement.Instance.languege.Equals ("span")) {
					LocalNotificationController.Instance.AddNotif ("game1", new System.DateTime (now.Year, now.Month, now.Day, 12, 0, 0), "¡Vamos a hacer volar todos los globos juntos!", "game1");
				} else if (Envirement.Instance.languege.Equals ("rus")) {
					LocalNotificationController.Instance.AddNotif ("game1", new System.DateTime (now.Year, now.Month, now.Day, 12, 0, 0), "Давайте летать на воздушных шарах вместе!", "game1");
				}
			}

			//저녁무료
			if (now.Hour < 18) {
				LocalNotificationController.Instance.ClearNotif ("game2");
				if (Envirement.Instance.languege.Equals ("kor")) {
					LocalNotificationController.Instance.AddNotif ("game2", new System.DateTime (now.Year, now.Month, now.Day, 18, 0, 0), "함께 풍선을 날려 보아요!", "game2");
				} else if (Envirement.Instance.languege.Equals ("eng")) {
					LocalNotificationController.Instance.AddNotif ("game2", new System.DateTime (now.Year, now.Month, now.Day, 18, 0, 0), "Let's fly the balloons together!", "game2");
				} else if (Envirement.Instance.languege.Equals ("chisimp")) {
					LocalNotificationController.Instance.AddNotif ("game2", new System.DateTime (now.Year, now.Month, now.Day, 18, 0, 0), "一起让气球飞吧！", "game2");
				} else if (Envirement.Instance.languege.Equals ("chitrad")) {
					LocalNotificationController.Instance.AddNotif ("game2", new System.DateTime (now.Year, now.Month, now.Day, 18, 0, 0), "一起讓氣球飛吧！", "game2");
				} else if (Envirement.Instance.languege.Equals ("jap")) {
					LocalNotificationController.Instance.AddNotif ("game2", new System.DateTime (now.Year, now.Month, now.Day, 18, 0, 0), "一緒に風船を飛ばしてみよう!", "game2");
				} else if (Envirement.Instance.languege.Equals ("frn")) {
					LocalNotificationController.Instance.AddNotif ("game2", new System.DateTime (now.Year, now.Month, now.Day, 18, 0, 0), "Volons les ballons ensemble !", "game2");
				} else if (Envirement.Instance.languege.Equals ("ger")) {
					LocalNotificationController.Instance.AddNotif ("game2", new System.DateTime (now.Year, now.Month, now.Day, 18, 0, 0), "Lassen wir uns die Ballons zusammen fliegen!", "game2");
				} else if (Envirement.Instance.languege.Equals ("ital")) {
					LocalNotificationController.Instance.AddNotif ("game2", new System.DateTime (now.Year, now.Month, now.Day, 18, 0, 0), "Voliamo con palloni insieme!", "game2");
				} else if (Envirement.Instance.languege.Equals ("por")) {
					LocalNotificationController.Instance.AddNotif ("game2", new System.DateTime (now.Year, now.Month, now.Day, 18, 0, 0), "Vamos voar os balões conjuntamente!", "game2");
				} else if (Envirement.Instance.languege.Equals ("span")) {
					LocalNotificationController.Instance.AddNotif ("game2", new System.DateTime (now.Year, now.Month, now.Day, 18, 0, 0), "¡Vamos a hacer volar todos los globos juntos!", "game2");
				} else if (Envirement.Instance.languege.Equals ("rus")) {
					LocalNotificationController.Instance.AddNotif ("game2", new System.DateTime (now.Year, now.Month, now.Day, 18, 0, 0), "Давайте летать на воздушных шарах вместе!", "game2");
				}
			}

		} else {
			//--------------------------Local Push가 없을 경우-------------------------//
			LocalNotificationController.Instance.ClearNotifAll ();
		}
	}

	public void SetVibrate(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
		Envirement.Instance.isVibrate = !vibrate.isValue;
	}

	/// <summary>
	/// Background mode 0. The loop re-lights the radio group so only button 0 is on; the value is
	/// stored even if the array holds fewer buttons than the index.
	/// </summary>
	public void DaynNight(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
		Envirement.Instance.isBackground = 0;
		for (int i = 0; i < bgsetBtn.Length; i++) {
			if (i == 0) {
				bgsetBtn [i].SetValue (true);
			} else {
				bgsetBtn [i].SetValue (false);
			}
		}
	}

	/// <summary>
	/// Background mode 1, with the same radio refresh so only button 1 is on.
	/// </summary>
	public void DayOnly(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
		Envirement.Instance.isBackground = 1;
		for (int i = 0; i < bgsetBtn.Length; i++) {
			if (i == 1) {
				bgsetBtn [i].SetValue (true);
			} else {
				bgsetBtn [i].SetValue (false);
			}
		}
	}

	/// <summary>
	/// Background mode 2, with the same radio refresh so only button 2 is on.
	/// </summary>
	public void NightOnly(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
		Envirement.Instance.isBackground = 2;
		for (int i = 0; i < bgsetBtn.Length; i++) {
			if (i == 2) {
				bgsetBtn [i].SetValue (true);
			} else {
				bgsetBtn [i].SetValue (false);
			}
		}
	}

	/// <summary>
	/// Background mode 3, with the same radio refresh so only button 3 is on.
	/// </summary>
	public void Random(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
		Envirement.Instance.isBackground = 3;
		for (int i = 0; i < bgsetBtn.Length; i++) {
			if (i == 3) {
				bgsetBtn [i].SetValue (true);
			} else {
				bgsetBtn [i].SetValue (false);
			}
		}
	}


	/// <summary>
	/// Voice choice 0; it plays the VOICE_CLEAR clip in place of the usual click, then lights only
	/// button 0.
	/// </summary>
	public void Voice1(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.VOICE_CLEAR, true);
		Envirement.Instance.isVoice = 0;
		for (int i = 0; i < voiceBtn.Length; i++) {
			if (i == 0) {
				voiceBtn [i].SetValue (true);
			} else {
				voiceBtn [i].SetValue (false);
			}
		}
	}

	/// <summary>
	/// Voice choice 1; it plays the VOICE2_CLEAR clip in place of the usual click, then lights only
	/// button 1.
	/// </summary>
	public void Voice2(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.VOICE2_CLEAR, true);
		Envirement.Instance.isVoice = 1;
		for (int i = 0; i < voiceBtn.Length; i++) {
			if (i == 1) {
				voiceBtn [i].SetValue (true);
			} else {
				voiceBtn [i].SetValue (false);
			}
		}
	}

	/// <summary>
	/// Each link handler plays the click sound and then hands a fixed address to
	/// Application.OpenURL, which opens it outside the game.
	/// </summary>
	public void OpenYoutube(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
		Application.OpenURL ("https://www.youtube.com/watch?v=_xqtwhGEjYE");
	}
	public void OpenFacebook(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
		Application.OpenURL ("https://www.facebook.com/floatyballon/");
	}
	public void OpenWebsite(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
		Application.OpenURL ("http://studio.example/default/2016ReNew/presskit.php");
	}

	public void OpenNanoo(){
		sfxcontroller.PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
		Application.OpenURL ("https://game.nanoo.so/FloatyBalloon");
	}

    /// <summary>
    /// Pops the focus pushed in Start before the panel is destroyed, and plays the cancel sound
    /// through the cached controller.
    /// </summary>
    public void Close()
    {
        Envirement.Instance.PopFocus();

        //SFX
        sfxcontroller.PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL, true);
		Destroy (gameObject);
    }


}
