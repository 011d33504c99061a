/*
 * Runs a pause overlay. On start it pushes a PAUSE focus onto the shared Envirement singleton,
 * finds the object tagged GameController, sets the sound toggles from the stored settings and
 * shows the stage number. Escape or Close plays a click, sends an optional callback registered
 * through SetDestroyEvent, pops the focus and destroys the overlay. The world, stage and restart
 * buttons each open a localized confirmation popup from Resources. That popup's OK action is sent
 * back to this object by method name and ends in a fade coroutine that loads another scene. Every
 * button handler first plays a click sound through the GameController it cached or, failing that,
 * through an InfinityFlyGameController on the same tagged object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseController : MonoBehaviour
{
	/// <summary>
	/// Cached in Start from the object tagged GameController. It is null when that object has no
	/// GameController component, and every handler then falls back to a fresh tag lookup for an
	/// InfinityFlyGameController or TutorialController.
	/// </summary>
	private GameController core;
	/// <summary>
	/// Parent for every confirmation popup the Open*Popup methods create, so it must be assigned
	/// for those buttons to work.
	/// </summary>
	public GameObject popup_parent;
	/// <summary>
	/// Hidden overlay that GotoScene activates and fades in before a scene load, so it must carry a
	/// TweenAlpha component.
	/// </summary>
	public GameObject loadObj;
	/// <summary>
	/// Sound-effect toggle. Start points its UIButton click at SFXSetValue, which copies the
	/// toggle's isValue into Envirement.isSfx.
	/// </summary>
	[SerializeField] private ToggleButton sfx;
	[SerializeField] private ToggleButton bgm;
	/// <summary>
	/// Receiver and method name registered by SetDestroyEvent. Close sends this message just before
	/// it tears down the overlay, and nothing is sent while the object is null.
	/// </summary>
	private GameObject destroyeventObject;
	private string destroyeventName;

	/// <summary>
	/// Shows the current stage as a two-digit number, filled in once in Start from core.stage.
	/// </summary>
	[SerializeField] private NGUISpriteNumber stageNum;

	/// <summary>
	/// SetMissionObj moves the first two entries to fixed positions and hides the third, so it
	/// needs at least three entries.
	/// </summary>
	[SerializeField] private GameObject[] buttons;

	/// <summary>
	/// SetMissionObj hides mObj and cloudObj and shows the first two entries of clouds instead.
	/// </summary>
	[SerializeField] private GameObject mObj;
	[SerializeField] private GameObject cloudObj;
	[SerializeField] private GameObject[] clouds;

	// Use this for initialization
	void Start ()
	{
		// Pushed before anything else so the focus check in Update sees PAUSE from the first
		// frame. Close is the only place that pops it, so the push and pop stay paired only when
		// the overlay is closed through Close.
		Envirement.Instance.PushFocus (Envirement.Focus.PAUSE);

		// Assumes an object tagged GameController exists. The GetComponent result is null for the
		// endless-fly and tutorial controllers, and the handlers below treat that case separately.
		core = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController>();

		// Each toggle is optional. When it is present it is initialised, set to the stored flag
		// and hooked up. NGUI's EventDelegate finds the handler by its string name, so renaming
		// SFXSetValue or BGMSetValue breaks the link without a compile error.
		if(sfx != null)
		{
			sfx.Init();
			sfx.SetValue(Envirement.Instance.isSfx);
			sfx.GetComponent<UIButton>().onClick.Add(new EventDelegate(this, "SFXSetValue"));
		}

		if(bgm != null)
		{
			bgm.Init();
			bgm.SetValue(Envirement.Instance.isBGM);
			bgm.GetComponent<UIButton>().onClick.Add(new EventDelegate(this, "BGMSetValue"));
		}

		// Only the normal game controller exposes a stage index, so the number is left unset in
		// the other modes.
		if(core != null && stageNum != null)
		{
			// The stage index is shown one-based and padded to two digits. Stage 0 shows "01" and
			// stage 11 shows "12", while 99 or more shows three or more digits.
			stageNum.SetNumber( string.Format("{0:00}", core.stage + 1 ) );
		}
	}

	void Update()
	{
		// Escape is ignored unless Envirement reports PAUSE as the current focus. This keeps a
		// press from closing the overlay while some other focus is on top.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Envirement.Instance.isFocus == Envirement.Focus.PAUSE)
			{	
				// With a GameController or an InfinityFlyGameController present, Escape acts like
				// the close button. In the tutorial it calls the tutorial HUD's PauseClose instead
				// of Close. With none of the three controllers present, Escape does nothing.
				if(core!=null)
					Close ();
				else
				{
					if(GameObject.FindGameObjectWithTag ("GameController").GetComponent<InfinityFlyGameController>() != null)
						Close ();
					else if(GameObject.FindGameObjectWithTag ("GameController").GetComponent<TutorialController>() != null)
						GameObject.FindGameObjectWithTag ("GameController").GetComponent<TutorialController>().hud.PauseClose();
				}
			}
		}
	}

	/// <summary>
	/// Switches the overlay to a reduced layout. It hides the mission and cloud objects and shows
	/// the two separate clouds. It then places the first two buttons at x = -90 and x = 90,
	/// balanced around the centre, and hides the third button. It indexes clouds[0..1] and
	/// buttons[0..2] without checks, so those arrays must be that long.
	/// </summary>
	public void SetMissionObj()
	{
		if(mObj != null)
		{
			mObj.SetActive(false);
		}
		if(cloudObj != null)
		{
			cloudObj.SetActive(false);
		}
		clouds[0].SetActive(true);
		clouds[1].SetActive(true);
		buttons[0].transform.localPosition = new Vector3(-90f, 0f, 0f);
		buttons[1].transform.localPosition = new Vector3(90f, 0f, 0f);
		buttons[2].SetActive(false);
	}

	/// <summary>
	/// Plays the click, then stores whatever isValue the sfx toggle holds when this handler runs
	/// into the global setting. The result depends on the toggle having updated its own state
	/// before this delegate is invoked.
	/// </summary>
	public void SFXSetValue()
	{
		if(core != null)
		{
			// The false and true arguments are passed through unchanged in every handler in this
			// class. If neither known controller is found, as in the tutorial, no click sound
			// plays.
			core.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
		}
		else
		{
			if(GameObject.FindGameObjectWithTag ("GameController").GetComponent<InfinityFlyGameController>() != null)
				GameObject.FindGameObjectWithTag ("GameController").GetComponent<InfinityFlyGameController>().PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
		}

		// Reads the sfx field directly, so it is only valid when the toggle was assigned and this
		// method was wired up by Start.
		Envirement.Instance.isSfx = sfx.isValue;
	}

	/// <summary>
	/// Same as SFXSetValue, but for the background-music toggle and Envirement.isBGM.
	/// </summary>
	public void BGMSetValue()
	{
		if(core != null)
		{
			core.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
		}
		else
		{
			if(GameObject.FindGameObjectWithTag ("GameController").GetComponent<InfinityFlyGameController>() != null)
				GameObject.FindGameObjectWithTag ("GameController").GetComponent<InfinityFlyGameController>().PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
		}

		Envirement.Instance.isBGM = bgm.isValue;
	}

	/// <summary>
	/// Close order: click sound, destroy callback, focus pop, then Destroy. The callback runs while
	/// this overlay still exists and before the focus returns to whatever was below PAUSE.
	/// </summary>
	public void Close()
	{
		if(core != null)
		{
			core.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
		}
		else
		{
			if(GameObject.FindGameObjectWithTag ("GameController").GetComponent<InfinityFlyGameController>() != null)
				GameObject.FindGameObjectWithTag ("GameController").GetComponent<InfinityFlyGameController>().PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
		}

		if(destroyeventObject != null)
		{
			// SendMessage uses the default options here, which expect a receiver. A name that no
			// component on the registered object implements produces a Unity error rather than a
			// silent skip.
			destroyeventObject.SendMessage(destroyeventName);
		}

		Envirement.Instance.PopFocus();
		// Destroy happens at the end of the frame, so the rest of this call and the message above
		// still run on a live object.
		Destroy (gameObject);
	}

	/// <summary>
	/// Shows a confirmation for leaving to the world map. Confirming calls GoToWorld on this
	/// object. Creating the popup does not change the focus here.
	/// </summary>
	public void OpenWorldPopup()
	{
		if(core != null)
		{
			core.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
		}
		else
		{
			if(GameObject.FindGameObjectWithTag ("GameController").GetComponent<InfinityFlyGameController>() != null)
				GameObject.FindGameObjectWithTag ("GameController").GetComponent<InfinityFlyGameController>().PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
		}

		// The prefab is loaded on every call, and each click creates a new popup instance.
		GameObject go = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))as GameObject);
		// Assigning transform.parent keeps the world transform, so the local scale is reset to one
		// right after to match the UI parent's scale.
		go.transform.parent = popup_parent.transform;
		go.transform.localScale = Vector3.one;

		// Picks the popup text by the stored language code. Any code not listed here, including
		// null, falls through to the English branch at the end. Only the two display strings
		// change between branches; the other arguments stay the same.
		if(Envirement.Instance.languege == "kor")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_worldmap2",
			                                        "월드맵으로\n이동합니다.",
			                                        "월드맵",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "jap")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_worldmap2",
			                                        "ワールドマップに\n移動します。",
			                                        "ワールドマップ",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "chitrad")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_worldmap2",
			                                        "移動至世界地圖",
			                                        "世界地圖",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "chisimp")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_worldmap2",
			                                        "移动至世界地图",
			                                        "世界地图",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "frn")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_worldmap2",
			                                        "Déplacer vers Carte du monde", 
			                                        "Carte du monde",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "ger")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_worldmap2",
			                                        "Zur Weltkarte übergehen", 
			                                        "Weltkarte",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "ital")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_worldmap2",
			                                        "Spostati alla Mappa del Mondo", 
			                                        "Mappa del Mondo",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "por")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_worldmap2",
			                                        "Mover para o Mapa do Mundo", 
			                                        "Mapa mundial",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "span")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_worldmap2",
			                                        "Pasar al mapa del mundo", 
			                                        "Mapa del mundo ",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "rus")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_worldmap2",
			                                        "Перейти к карте мира", 
			                                        "Карта мира",
			                                        string.Empty,
			                                        false);
		}
		else
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_worldmap2",
			                                        "Move to World Map.",
			                                        "World Map",
			                                        string.Empty,
			                                        false);
		}

		// Registers this overlay and the method name GoToWorld as the popup's OK target, so the
		// name must match the public method below.
		go.GetComponent<PopupController>().SetOKEvent(gameObject, "GoToWorld");
	}

	/// <summary>
	/// OK target of the world popup. It fades out and loads the scene named WorldMenu.
	/// </summary>
	public void GoToWorld()
	{
		StartCoroutine (GotoScene ("WorldMenu"));
	}

	/// <summary>
	/// Shared exit path: it activates and fades in the loading overlay, waits 1.5 seconds, then
	/// starts the scene load. WaitForSeconds counts scaled time, so the actual delay follows
	/// Time.timeScale while the coroutine waits.
	/// </summary>
	private IEnumerator GotoScene(string s)
	{
		loadObj.SetActive(true);
		loadObj.GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(1.5f);
		// A single-mode async load replaces the current scene, and this overlay goes with it. The
		// returned operation is not kept or awaited, and the coroutine ends here.
		SceneManager.LoadSceneAsync(s);
	}

	/// <summary>
	/// Works like OpenWorldPopup, but with the stage icon and text, and its OK target is GoToStage.
	/// </summary>
	public void OpenStagePopup()
	{
		if(core != null)
		{
			core.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
		}
		else
		{
			if(GameObject.FindGameObjectWithTag ("GameController").GetComponent<InfinityFlyGameController>() != null)
				GameObject.FindGameObjectWithTag ("GameController").GetComponent<InfinityFlyGameController>().PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
		}

		GameObject go = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))as GameObject);
		go.transform.parent = popup_parent.transform;
		go.transform.localScale = Vector3.one;
		
		if(Envirement.Instance.languege == "kor")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_stage2",
			                                        "스테이지로\n이동합니다.",
			                                        "스테이지",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "jap")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_stage2",
			                                        "ステージに\n移動します。",
			                                        "ステージ",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "chitrad")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_stage2",
			                                        "移動至關卡目錄",
			                                        "關卡",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "chisimp")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_stage2",
			                                        "移动至关卡目录",
			                                        "关卡",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "frn")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_stage2",
			                                        "Passer à l'étape",
			                                        "Étape",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "ger")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_stage2",
			                                        "Zur Stufe übergehen",
			                                        "Stufe",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "ital")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_stage2",
			                                        "Passa alla tappa",
			                                        "Tappa",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "por")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_stage2",
			                                        "Mover para a fase",
			                                        "Etapa",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "span")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_stage2",
			                                        "Pasar a la etapa",
			                                        "Etapa",
			                                        string.Empty,
			                                        false);
		}
		else if(Envirement.Instance.languege == "rus")
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_stage2",
			                                        "Перейти к этапу", 
			                                        "Этап",
			                                        string.Empty,
			                                        false);
		}
		else
		{
			go.GetComponent<PopupController>().Init(string.Empty,
			                                        "stage",
			                                        "icon_stage2",
			                                        "Move to stage",
			                                        "Stage",
			                                        string.Empty,
			                                        false);
		}

		// Confirming calls GoToStage by name, which loads the MainMenu scene.
		go.GetComponent<PopupController>().SetOKEvent(gameObject, "GoToStage");
	}

	/// <summary>
	/// OK target of the stage popup. It uses the same fade and delay as GoToWorld but loads
	/// MainMenu.
	/// </summary>
	public void GoToStage()
	{
		StartCoroutine (GotoScene ("MainMenu"));
	}

	/// <summary>
	/// Chooses between two popups by heart count. With fewer than one heart, a purchase prompt
	/// routes OK to OpenStore. Otherwise a restart confirmation routes OK to ReStart. The count is
	/// checked only when the popup opens, not again when OK is pressed.
	/// </summary>
	public void OpenReStartPopup()
	{
		if(core != null)
		{
			core.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
		}
		else
		{
			if(GameObject.FindGameObjectWithTag ("GameController").GetComponent<InfinityFlyGameController>() != null)
				GameObject.FindGameObjectWithTag ("GameController").GetComponent<InfinityFlyGameController>().PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
		}

		// A count of 0 or any negative value counts as not enough, while 1 or more allows a
		// restart.
		if(Envirement.Instance.playerInfo.heart < 1)
		{
			// The purchase prompt uses the "heart" argument and the heart icon where the other
			// popups use "stage".
			GameObject go = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))as GameObject);
			go.transform.parent = popup_parent.transform;
			go.transform.localScale = Vector3.one;

			if(Envirement.Instance.languege == "kor")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "heart",
				                                        "icon_heart3",
				                                        "'하트'가 부족합니다.\n하트를 구매하시겠습니까?",
				                                        "하트 부족",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "jap")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "heart",
				                                        "icon_heart3",
				                                        "‘ハート’不足です。\nハートを購入しますか?",
				                                        "ハート不足",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "chitrad")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "heart",
				                                        "icon_heart3",
				                                        "心不足，需要購買嗎？",
				                                        "心不足",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "chisimp")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "heart",
				                                        "icon_heart3",
				                                        "心不足，需要购买吗？",
				                                        "心不足",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "frn")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "heart", 
				                                        "icon_heart3",
				                                        "Votre \"Cœur\" est insuffisant. Voulez-vous en acheter?",
				                                        "Cœur insuffisant",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "ger")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "heart", 
				                                        "icon_heart3",
				                                        "Ihr 'Herz' reicht nicht aus Möchten Sie kaufen?",
				                                        "Nicht ausreichendes Herz",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "ital")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "heart", 
				                                        "icon_heart3",
				                                        "Il tuo 'Cuore' è insufficiente. Vuoi acquistare?",
				                                        "Cuore insufficiente",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "por")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "heart", 
				                                        "icon_heart3",
				                                        "Você tem insuficiente \"coração\". Você gostaria de comprar?",
				                                        "Coração insuficiente",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "span")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "heart", 
				                                        "icon_heart3",
				                                        "Tu \"Corazón\" es insuficiente. ¿Deseas comprar?",
				                                        "Corazón insuficiente",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "rus")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "heart",
				                                        "icon_heart3",
				                                        "Вам не хватает 'Сердец' Вы хотите приобрести?",
				                                        "Недостаточно сердец",
				                                        string.Empty,
				                                        false);
			}
			else
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "heart",
				                                        "icon_heart3",
				                                        "Your 'Heart' is insufficient.\nWould you like to purchase?",
				                                        "Insufficient heart",
				                                        string.Empty,
				                                        false);
			}
			
			// Confirming the shortage prompt opens the heart store, not a restart.
			go.GetComponent<PopupController>().SetOKEvent(gameObject, "OpenStore");
		}
		else
		{
			// The restart confirmation uses the same prefab and parenting steps as the other
			// popups.
			GameObject go = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))as GameObject);
			go.transform.parent = popup_parent.transform;
			go.transform.localScale = Vector3.one;
			
			if(Envirement.Instance.languege == "kor")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "stage",
				                                        "icon_restart2",
				                                        "다시\n시작합니다.",
				                                        "다시시작",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "jap")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "stage",
				                                        "icon_restart2",
				                                        "再スタートします。",
				                                        "再スタート",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "chitrad")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "stage",
				                                        "icon_restart2",
				                                        "開始新遊戲",
				                                        "再來一次",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "chisimp")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "stage",
				                                        "icon_restart2",
				                                        "开始新游戏",
				                                        "再来一次",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "frn")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "stage",
				                                        "icon_restart2",
				                                        "Redémarrer le jeu",
				                                        "Recommencez",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "ger")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "stage",
				                                        "icon_restart2",
				                                        "Spiel neu starten",
				                                        "Neu starten",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "ital")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "stage",
				                                        "icon_restart2",
				                                        "Riavvia il gioco",
				                                        "Ricomincia",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "por")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "stage",
				                                        "icon_restart2",
				                                        "Reiniciar o jogo",
				                                        "Reiniciar",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "span")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "stage",
				                                        "icon_restart2",
				                                        "Reiniciar el juego",
				                                        "Comenzar de nuevo",
				                                        string.Empty,
				                                        false);
			}
			else if(Envirement.Instance.languege == "rus")
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "stage",
				                                        "icon_restart2",
				                                        "Перезапустить игру",
				                                        "Начать снова",
				                                        string.Empty,
				                                        false);
			}
			else
			{
				go.GetComponent<PopupController>().Init(string.Empty,
				                                        "stage",
				                                        "icon_restart2",
				                                        "Restart the game.",
				                                        "Restart",
				                                        string.Empty,
				                                        false);
			}
			
			// ReStart runs only when the player confirms, so the heart is spent at that point
			// rather than when the popup opens.
			go.GetComponent<PopupController>().SetOKEvent(gameObject, "ReStart");
		}
	}

	/// <summary>
	/// Opens the heart store without playing a click sound. The store is parented under the
	/// heartstore_parent of the HeartController on the object tagged HUDController, not under
	/// popup_parent, so that tagged object must exist in the scene.
	/// </summary>
	public void OpenStore()
	{
		GameObject go = Instantiate (Resources.Load ("Game/UI/HeartStore", typeof(GameObject))as GameObject);
		
		go.transform.parent = GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().heartstore_parent.transform;
		// Like the popups, the local scale is reset after reparenting because the parent
		// assignment keeps world scale.
		go.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Spends one heart through the HUD's HeartController before leaving. It then stores
	/// "stage_build" in Envirement.nextSceneName and loads the scene named Loading through the same
	/// fade as the other exits. It relies on the heart check in OpenReStartPopup having passed when
	/// the popup was opened.
	/// </summary>
	public void ReStart()
	{
		GameObject.FindGameObjectWithTag ("HUDController").GetComponent<HeartController> ().ComsumeHeart ();

		string nextScene = "stage_build";
		Envirement.Instance.nextSceneName = nextScene;
		StartCoroutine(GotoScene("Loading"));
	}

	/// <summary>
	/// Registers one receiver and method name for Close to message. A second call replaces the
	/// first, and passing a null object turns the callback off.
	/// </summary>
	public void SetDestroyEvent(GameObject go, string eventname)
	{
		destroyeventObject = go;
		destroyeventName = eventname;
	}
}
