/*
 * Runs the main menu scene. At startup it reads the selected area from the shared Envirement
 * instance and places one stage button per stage along the path built by LineController. It then
 * scrolls the drag layers to the player's character and plays an opening tween before the main
 * menu takes input focus. Each frame it keeps the day/night background in step with the
 * isBackground setting, turns touch drags into horizontal scrolling with a decaying fling, and
 * starts or stops the menu music. Button handlers load popup prefabs from Resources under fixed
 * parent objects. Leaving for the world menu, a stage or a mission pops the focus, fades the menu
 * and loads a scene after 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class MainMenuController : MonoBehaviour
{
	/// <summary>
	/// Background blender. Init gives it the area's day sprite as the before sprite and the night
	/// sprite as the after sprite, and NightToDay and DayToNight switch between the two.
	/// </summary>
	[SerializeField]
	private AlphaBlandAnimation aba;
	/// <summary>
	/// Path layout. Start sizes it from the area's stage count, and Init reads each line sprite's
	/// name and position to place the stage buttons and uses its width to bound scrolling.
	/// </summary>
	[SerializeField]
	private LineController lines;
	/// <summary>
	/// Records which background is showing, so Update only switches when the wanted state differs
	/// and does not restart the blend every frame.
	/// </summary>
	public bool isday = true;
	/// <summary>
	/// Init places it above the selected stage, and SetPage scrolls to its x position. PlayGame
	/// clears its isclick when the player has no hearts.
	/// </summary>
	public PlayButtonController playCharacter;
	/// <summary>
	/// Init turns it off, and PlayGame turns it on once a stage starts loading.
	/// </summary>
	[SerializeField]
	private GameObject dontCollider;
	[SerializeField]
	private GemInfo geminfo;
	[SerializeField]
	private HeartInfo heartinfo;

	//achiv
	[SerializeField] private GameObject achivButton;
	[SerializeField] private GameObject missionButton;
	[SerializeField] private GameObject missionSprite;
	[SerializeField] private GameObject missionGlow;

	/// <summary>
	/// Layers scrolled together by touch. Init appends the area object's DragController and then
	/// configures indexes 0 and 1, so this list needs at least one entry from the inspector.
	/// </summary>
	[SerializeField]
	private List<DragController> dragList = new List<DragController> ();
	[SerializeField]
	private UISprite areaname;
	[SerializeField]
	private GameObject buttons;
	[SerializeField]
	private GameObject menuObject;
	[SerializeField]
	private GameObject areaObject_parent;
	[SerializeField]
	private GameObject open;
	[SerializeField]
	private GameObject loading;
	[SerializeField]
	private GameObject stageinfo_parent;
	[SerializeField]
	private GameObject store_parent;
	[SerializeField]
	private GameObject myballoon_parent;
	[SerializeField]
	private GameObject costume_parent;
	[SerializeField]
	private GameObject passport_parent;
	[SerializeField]
	private GameObject dutyfree_parent;
	[SerializeField]
	private GameObject mission_parent;
	[SerializeField]
	private GameObject popup_parent;
	[SerializeField]
	private GameObject quest_parent;

	/// <summary>
	/// True while the opening tweens in OpenMainMenu play; Update skips touch input while it is
	/// set.
	/// </summary>
	private bool isMoveArea = false;
	/// <summary>
	/// Guards against starting twice: PlayGame only launches the stage once, and OpenStageInfo does
	/// nothing while it is set.
	/// </summary>
	public bool isPlay = false;

	private Envirement _envr;
	private AreaInfo area;
	/// <summary>
	/// True from a press on a TouchInput collider until the fling after release dies out.
	/// </summary>
	private bool isinput = false;
	/// <summary>
	/// Counts frames while the pointer is held, then holds the fling phase in radians after
	/// release.
	/// </summary>
	private float slicetime = 0.0f;
	/// <summary>
	/// World position of the first stage button, recorded in Init.
	/// </summary>
	private Vector3 stagePos;
	private Vector3 start_vec = Vector3.zero;
	private Vector3 move_vec = Vector3.zero;
	/// <summary>
	/// Sampled every second frame while held, so at release its difference from the mouse position
	/// gives the fling velocity.
	/// </summary>
	private Vector3 prev_vec = Vector3.zero; //이전 시작점
	private CostumeController costume;
	private ItemStoreController store;
	private MyBalloonController myballoon;
	private StageInfoController stageinfo;
	[SerializeField]
	private GameObject exitButton;
	[SerializeField]
	private GameObject questButton;
	[SerializeField]
	private UISprite questIcon;

	[SerializeField] private GameObject btn_record;

	// BGM
	private AudioSource bgmAudio;
	[SerializeField]
	private AudioClip missionClip;

	// helper
	[SerializeField]
	private GameObject helperObject;
	[SerializeField]
	private GameObject helpStageButton;

	//broad = achiv or record
	private GameObject indicator;


	// Use this for initialization
	void Start ()
	{
		#region envr setting.

		// Only areas 0 to 4 have title and background sprites in Init, so any larger index falls
		// back to the first area.
		_envr = Envirement.Instance;

		if (_envr.selectArea > 4)
		{
			_envr.selectArea = 0;
		}

		// Resumes the menu music from the position that OnDestroy stored; Update clears that
		// position when the music is turned off.
		bgmAudio = GetComponent<AudioSource>();
		if (Envirement.Instance.manuBGMTimer != 0)
		{
			bgmAudio.time = Envirement.Instance.manuBGMTimer;
		}
		#endregion

		// These four calls run again in OnApplicationFocus whenever the app regains focus.
		GetComponent<GemController> ().Init ();
		GetComponent<HeartController>().Init();

		// The lines must be built before Init, which reads the line sprites to place buttons and
		// the path width to bound scrolling.
		lines.Init (_envr.GetArea (_envr.selectArea).stages.Count);
		geminfo.Init ();
		heartinfo.Init();
		Init ();
		// SetPage must follow Init, because it scrolls to the character position that Init sets
		// for the selected stage.
		SetPage ();

		// isBackground picks the background: 0 follows the clock (day for hours 7 through 17, so
		// 18:30 is night), 1 forces day, 2 forces night, and 3 picks one at random at start.
		if (_envr.isBackground == 0) {
			System.DateTime time = System.DateTime.Now;
			if (time.Hour > 6 && System.DateTime.Now.Hour < 18) {
				NightToDay (false);
			} else {
				DayToNight (false);
			}
		} else if (_envr.isBackground == 1) {
			NightToDay (false);
		} else if (_envr.isBackground == 2) {
			DayToNight (false);
		} else if (_envr.isBackground == 3) {
			// Random.Range with int arguments excludes 100, so even and odd results are 50 values
			// each.
			int rand = Random.Range (0, 100);
			if (rand % 2 == 0) {
				NightToDay (false);
			} else {
				DayToNight (false);
			}
		}


        achivButton.SetActive(true);
        if(SocialController.Instance.isLogin){
            
            // Counts the open areas and sums the cleared stages over all maxArea areas for the
            // achievement reports. The world achievement is sent only when more than one area is
            // open.
            int cnt = 0;
            int areaCnt=0;
            for (int i = 0; i < Envirement.Instance.maxArea; i++)
            {
                if(Envirement.Instance.GetArea(i).isOpen)
                    areaCnt++;
                cnt += Envirement.Instance.GetArea(i).GetAreaClearStage();
            }

            if(areaCnt >1) {
                SocialController.Instance.SetAchivWorld ();
            }

            SocialController.Instance.SetAchivStage(cnt);
            SocialController.Instance.SetAchivStar (Envirement.Instance.GetAllStar ());
            SocialController.Instance.SetAchivAds (Envirement.Instance.playerInfo.adsCount);
            SocialController.Instance.SetAchivMission (Envirement.Instance.playerInfo.missionCount);
		}

        // Without a social login, both the leaderboard and achievement buttons are hidden.
        if(!SocialController.Instance.isLogin) {
            btn_record.SetActive (false);
            achivButton.SetActive (false);
        }



        // A value of 0 means the helper has never been shown. Setting it to 1 makes the helper
        // appear only on the first visit.
        if (_envr.playerInfo.HelperMain == 0)
        {
            _envr.playerInfo.HelperMain = 1;

            helperObject.SetActive(true);
        }
    }

	// Update is called once per frame
	void Update () {
        Application.targetFrameRate = 60;

 		// Uses the same rule as Start but switches only when isday disagrees with the wanted
 		// state. Mode 3 keeps whatever Start chose.
 		if (_envr.isBackground == 0) {
			System.DateTime time = System.DateTime.Now;
			if (time.Hour > 6 && System.DateTime.Now.Hour < 18) {
				if (!isday) {
					NightToDay (false);
				}
			} else {
				if (isday) {
					DayToNight (false);
				}
			}
		} else if (_envr.isBackground == 1) {
			if (!isday) {
				NightToDay (false);
			}
		} else if (_envr.isBackground == 2) {

			if (isday) {
				DayToNight (false);
			}
		}

		// Escape leaves for the world menu only while the main menu holds focus and no Indicator,
		// such as the one opened by Record or Achivement, is on screen.
		if (Input.GetKeyDown(KeyCode.Escape) && _envr.isFocus == Envirement.Focus.MAINMENU && GameObject.FindGameObjectWithTag("Indicator")==null) {
			Paused ();
		}

		if (!isMoveArea) {
			InputTouchEvent ();
		}

		
		#region bgm
		// Stopping the music also clears the stored playback position.
		if (_envr.isBGM)
		{
			if (!bgmAudio.isPlaying)
				bgmAudio.Play();
		}
		else
		{
			if (bgmAudio.isPlaying)
			{
				bgmAudio.Stop();
				_envr.manuBGMTimer = 0;
			}		
		}
		#endregion
	}

	void OnDestroy()
	{
		// Saves the playback position so the next Start of this menu can resume from it.
		_envr.manuBGMTimer = bgmAudio.time;
	}

	void OnApplicationFocus(bool focus)
	{			
		if (focus)
		{
			GetComponent<GemController>().Init();
			GetComponent<HeartController>().Init();
			geminfo.Init();
			heartinfo.Init();
		}
	}

	private void Init ()
	{
		// The canvas sprite's width is the UI-space width used below to bound scrolling.
		UISprite uiAll = GameObject.FindGameObjectWithTag ("Canvas").GetComponent<UISprite>();

		// Every area title sprite uses the English suffix.
		string languageString = "eng";
		if (_envr.selectArea == 0) {
			areaname.spriteName = string.Format ("text_drydry_{0}", languageString);
		} else if (_envr.selectArea == 1) {
			areaname.spriteName = string.Format ("text_jungle_{0}", languageString);
		} else if (_envr.selectArea == 2) {
			areaname.spriteName = string.Format ("text_frozen_{0}", languageString);
		} else if (_envr.selectArea == 3) {
			areaname.spriteName = string.Format ("text_crowded_{0}", languageString);
		} else if (_envr.selectArea == 4) {
			areaname.spriteName = string.Format ("text_floating_{0}", languageString);
		}
		areaname.MakePixelPerfect ();


		// Area prefab names are 1-based (Area1 to Area5), while selectArea is 0-based.
		GameObject areaObject = (GameObject)Instantiate (Resources.Load (string.Format("Game/UI/areaObjects/Area{0}", (_envr.selectArea+1)), typeof(GameObject)) as GameObject);
		areaObject.transform.parent = areaObject_parent.transform;
		areaObject.transform.localPosition = Vector3.zero;
		areaObject.transform.localScale = Vector3.one;
		dragList.Add (areaObject.GetComponent<DragController>());

		// Index into lines.lines. A line named Stage_line_start hosts two buttons: the first stage
		// at offset (20,-23) and the next at (164,23), after which row moves on. Each link1 or
		// link2 line hosts one button at x 144, low (-23) or high (+23), and then row advances.
		// Any other sprite name places the button at (144,23) without advancing.
		int row = 0;

		area = _envr.GetArea (_envr.selectArea);
		for (int i = 0; i < area.stages.Count; i++) {
			GameObject stage = (GameObject)Instantiate (Resources.Load ("Game/UI/StageButton", typeof(GameObject)) as GameObject);
			stage.transform.parent = buttons.transform;
			stage.transform.localScale = Vector3.one;
			if (i < area.stages.Count) {
				// Button state 2 is cleared, 1 is open and 0 is locked; the second argument is the
				// 1-based stage number.
				if (area.stages [i].isClear) {
					stage.GetComponent<StageButton> ().Init (2, i + 1);
				} else if (area.stages [i].isOpen) {
					stage.GetComponent<StageButton> ().Init (1, i + 1);
				} else {
					stage.GetComponent<StageButton> ().Init (0, i + 1);
				}
			}

			// Offset from the line's position within LineController plus LineController's own
			// local position.
			Vector3 st_pos = lines.lines [row].transform.localPosition + lines.transform.localPosition;
			if (lines.lines [row].GetComponent<UISprite> ().spriteName.Equals ("Stage_line_start")) {
				if (i == 0) {
					st_pos += new Vector3 (20f, -23f, 0f);
				} else {
					st_pos += new Vector3 (164f, 23f, 0f);
					row++;
				}
			} else if (lines.lines [row].GetComponent<UISprite> ().spriteName.Equals ("Stage_line_link1")) {
				st_pos += new Vector3 (144f, -23f, 0f);
				row++;
			} else if (lines.lines [row].GetComponent<UISprite> ().spriteName.Equals ("Stage_line_link2")) {
				st_pos += new Vector3 (144f, 23f, 0f);
				row++;
			} else {
				st_pos += new Vector3 (144f, 23f, 0f);
			}
			stage.transform.localPosition = st_pos;

			// The helper's stage pointer is placed on the first button.
			if (i == 0) {
				stagePos = stage.transform.position;
                helpStageButton.transform.position = stage.transform.position;
            }
			// The character sits 90 units above the selected stage's button.
			if (i == area.selectStage) {
				playCharacter.Init (st_pos + Vector3.up * 90f);
			}
		}

		if (_envr.selectArea == 0) {
			aba.ChangeBeforeSprite ("send_bg_day");
			aba.ChangeAfterSprite ("send_bg_night");
		} else if (_envr.selectArea == 1) {
			aba.ChangeBeforeSprite ("jungle_bg_day");
			aba.ChangeAfterSprite ("jungle_bg_night");
		} else if (_envr.selectArea == 2) {
			aba.ChangeBeforeSprite ("ice_bg_day");
			aba.ChangeAfterSprite ("ice_bg_night");
		} else if (_envr.selectArea == 3) {
			aba.ChangeBeforeSprite ("city_bg_day");
			aba.ChangeAfterSprite ("city_bg_night");
		} else if (_envr.selectArea == 4) {
			aba.ChangeBeforeSprite ("park_bg_day");
			aba.ChangeAfterSprite ("park_bg_night");
		}

		// Layer 0 can scroll left until the path's end plus a 200-unit margin reaches the canvas
		// edge. For example, a path width of 3000 and a canvas of 1280 give a minimum x of -1920
		// and a maximum of 0.
		dragList[0].SetMinMax (new Vector3 (-lines.width - 200f + uiAll.width, 0, 0), Vector3.zero);
		// Layer 1 can scroll just under one canvas width; for a canvas of 1280 its minimum x is
		// -(1280 - 25.6) = -1254.4. Its mag is the width ratio of the two layers, for example 1280
		// / 3200 = 0.4.
		dragList[1].SetMinMax (new Vector3 (-(uiAll.width - (uiAll.width*0.02f)), 0f, 0f), Vector3.zero);
		dragList[1].mag = dragList[1].width / dragList[0].width;
		dragList[0].SetVertical(true);
		dragList[0].SetHorision(false);
		dragList[1].SetVertical(true);
		dragList[1].SetHorision(false);

		// Resets the blocker and the play guard for a fresh menu; PlayGame sets both again when a
		// stage starts.
		dontCollider.SetActive (false);
		isPlay = false;

		// The opening animation runs as a coroutine, and touch input stays blocked through
		// isMoveArea while it plays.
		StartCoroutine ("OpenMainMenu");

		SetQuestButton();
	}

	private void InputTouchEvent ()
	{
		Camera cam = UICamera.mainCamera;
		UISprite uiAll = GameObject.FindGameObjectWithTag ("Canvas").GetComponent<UISprite> ();

		// A press starts a drag only if every collider under the pointer is tagged TouchInput.
		// Hitting any other collider, such as a button or popup, cancels the drag, and so does
		// hitting nothing.
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit[] hit = Physics.RaycastAll (cam.ScreenPointToRay (Input.mousePosition));
			if (hit.Length == 0) {
				isinput = false;
				return;
			}

			for (int i = 0; i < hit.Length; i++) {
				if (!hit [i].collider.tag.Equals ("TouchInput")) {
					isinput = false;
					return;
				} 
			}

			RaycastHit _hit;
			// The nearest hit is checked once more before the drag state is reset and every layer
			// records its start point.
			if (Physics.Raycast (cam.ScreenPointToRay (Input.mousePosition), out _hit)) {
				if (_hit.collider.tag.Equals ("TouchInput")) {
					isinput = true;
					start_vec = Input.mousePosition;
					prev_vec = start_vec;
					isinput = true;
					slicetime = 0;
					for (int i = 0; i < dragList.Count; i++) {
						dragList [i].DragStart ();
					}
				} else {
					isinput = false;
				}
			}
		} else if (Input.GetMouseButton (0) && isinput) {
			
			// While the pointer is held, prev_vec is resampled every second frame, so at release
			// it is one or two frames old.
			slicetime += 1;
			if (slicetime > 1) {
				prev_vec = Input.mousePosition;
				slicetime = 0;
			}
			
			// The drag offset is the total movement since the press, converted from screen pixels
			// to UI units. For example, 100 pixels on a 1920-wide screen with a 1280-wide canvas
			// becomes 66.7.
			move_vec = Input.mousePosition - start_vec;
			move_vec *= (float)uiAll.width / Screen.width;
			for (int i = 0; i < dragList.Count; i++) {
				dragList [i].Draging (move_vec);
			}
		
		} else if (Input.GetMouseButtonUp (0) && isinput) {
			
			// Release turns the last short movement into a horizontal fling velocity in screen
			// pixels, clamped to ±30 with y and z cleared. isinput stays true so the fling runs in
			// the final branch.
			prev_vec = Input.mousePosition - prev_vec;			
			prev_vec.x = Mathf.Clamp (prev_vec.x, -30f, 30f);
			prev_vec.y = 0;
			prev_vec.z = 0;
			slicetime = 0;
		
		} else {
			// Fling: slicetime rises from 0 to π/2 over one second. Each frame adds prev_vec
			// scaled by 1 − sin(slicetime), so the added step eases to zero, and the drag ends
			// once π/2 is passed.
			if (isinput) {
				slicetime += Time.deltaTime * Mathf.PI*0.5f;
				move_vec += Vector3.Lerp (prev_vec, Vector3.zero, Mathf.Sin (slicetime));

				for (int i = 0; i < dragList.Count; i++) {
					dragList [i].Draging (move_vec);
				}

				if (slicetime > Mathf.PI * 0.5f) {
					isinput = false;
					move_vec = Vector3.zero;
				}
			}
		}
	}

	private void SetPage ()
	{
		// Moves every layer so the character's x sits at the layer origin; for example, a
		// character at x 900 gives a target of -900.
		Vector3 target_vec = new Vector3 (-playCharacter.transform.localPosition.x, 0, 0);
		for (int i = 0; i < dragList.Count; i++) {
			dragList [i].SetPosition (target_vec);		
		}
	}

	IEnumerator OpenMainMenu ()
	{
		// Timeline: wait 0.5 s, run the opening tweens for 1.5 s, hand focus to the menu, then
		// reveal the mission button.
		yield return new WaitForSeconds (0.5f);

		TweenAlpha[] tas = open.GetComponentsInChildren<TweenAlpha> ();
		TweenPosition[] tps = open.GetComponentsInChildren<TweenPosition> ();

		for (int i = 0; i < tas.Length; i++) {
			tas [i].enabled = true;
		}

		for (int i = 0; i < tps.Length; i++) {
			tps [i].enabled = true;
		}

		isMoveArea = true;

		yield return new WaitForSeconds (1.5f);

		// The focus stack is reset to MAINMENU alone, which the Escape check in Update requires.
		_envr.FocusClear ();
		_envr.PushFocus (Envirement.Focus.MAINMENU);
		open.SetActive (false);

		isMoveArea = false;

		//missionButton start
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(missionClip);
		missionButton.SetActive(true);
		missionGlow.SetActive(true);

		// The glow fades in at 0.66 alpha per second, about 1.5 seconds, one step per frame,
		// before its own TweenAlpha takes over after 1.2 s.
		bool b = true;
		float val = 0.0f;
		while (b) {
			val += Time.deltaTime * 0.66f;
			missionGlow.GetComponent<UISprite>().alpha = val;
			if(val >= 1.0f) {
				b = false;
			}
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(1.2f);
		missionGlow.GetComponent<TweenAlpha>().enabled = true;
		missionSprite.SetActive(true); // buble missionSprite
		//missionButton end
	}

	public void NightToDay (bool b = true)
	{
		isday = true;
		// b is passed straight to the blender; Start and Update always pass false.
		aba.ChangeToBefore (b);
	}

	public void DayToNight (bool b = true)
	{
		isday = false;
		aba.ChangeToAfter (b);
	}

	//stage info function

	public void Paused ()
	{		
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
		StartCoroutine (GoToWorld ());
	}

	IEnumerator GoToWorld ()
	{
		// Exit sequence shared with StartMission and StartGame: drop the menu focus so Escape
		// stops firing, fade out the menu, fade in the loading cover, and load the next scene
		// after 1.5 seconds.
		_envr.PopFocus ();
		menuObject.GetComponent<TweenAlpha> ().PlayForward ();
		loading.SetActive (true);
		loading.GetComponent<TweenAlpha> ().PlayForward ();
		yield return new WaitForSeconds (1.5f);
		SceneManager.LoadSceneAsync ("WorldMenu");
	}

	//button function
	public void OpenStageInfo ()
	{
		// Stage info cannot open once a stage has started loading.
		if (isPlay) {
			return;
		}

		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
		GameObject stage = (GameObject)Instantiate (Resources.Load ("Game/UI/StageInfo", typeof(GameObject)) as GameObject);
		stage.transform.parent = stageinfo_parent.transform;
		stage.transform.localScale = Vector3.one;

		// Opens the info panel for the stage the current area has selected.
		stage.GetComponent<StageInfoController> ().Init (_envr.GetArea (_envr.selectArea).GetSelectStage ());
	}

	public void Store ()
	{
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
		GameObject store = (GameObject)Instantiate (Resources.Load ("Game/UI/ItemStore", typeof(GameObject)) as GameObject);
		store.transform.parent = store_parent.transform;
		store.transform.localScale = Vector3.one;
	}

	public void MyBalloon ()
	{
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
		GameObject myballoon = (GameObject)Instantiate (Resources.Load ("Game/UI/MyBalloon", typeof(GameObject)) as GameObject);
		myballoon.transform.parent = myballoon_parent.transform;
		myballoon.transform.localScale = Vector3.one;
	}

	public void Costume ()
	{
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
		GameObject costume = (GameObject)Instantiate (Resources.Load ("Game/UI/Costume", typeof(GameObject)) as GameObject);
		costume.transform.parent = costume_parent.transform;
		costume.transform.localScale = Vector3.one;
	}

	public void Passport ()
	{
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
		GameObject passport = (GameObject)Instantiate (Resources.Load ("Game/UI/Passport", typeof(GameObject)) as GameObject);
		passport.transform.parent = passport_parent.transform;
		passport.transform.localScale = Vector3.one;
	}

	public void Option ()
	{
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
		GameObject option = (GameObject)Instantiate (Resources.Load ("Game/UI/Option", typeof(GameObject)) as GameObject);
		option.transform.parent = popup_parent.transform;
		option.transform.localScale = Vector3.one;
	}

	public void Mission ()
	{
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
		GameObject mission_obj = (GameObject)Instantiate (Resources.Load ("Game/UI/Mission", typeof(GameObject)) as GameObject);
		mission_obj.transform.parent = mission_parent.transform;
		mission_obj.transform.localScale = Vector3.one;
	}

	public void PlayMission ()
	{
		StartCoroutine ("StartMission");
	}

	IEnumerator StartMission ()
	{
		_envr.PopFocus ();
		menuObject.GetComponent<TweenAlpha> ().PlayForward ();
		loading.SetActive (true);
		loading.GetComponent<TweenAlpha> ().PlayForward ();
		yield return new WaitForSeconds (1.5f);
        // The mission scene name is stored in nextSceneName before the Loading scene loads.
        Envirement.Instance.nextSceneName = string.Format("InfinityFly_build");		
        SceneManager.LoadSceneAsync ("Loading");
	}

	/// <summary>
	/// Returns the new controller so the caller can work with the opened page. DutyFree2 opens the
	/// same prefab with costumePage 0 and returns nothing.
	/// </summary>
	public DutyFreeController DutyFree (DutyFreeController.Page p = DutyFreeController.Page.MAIN, int costumePage = 0)
	{
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
		GameObject dutyfree = (GameObject)Instantiate (Resources.Load ("Game/UI/DutyFree", typeof(GameObject)) as GameObject);
		dutyfree.transform.parent = dutyfree_parent.transform;
		dutyfree.transform.localScale = Vector3.one;
		dutyfree.GetComponent<DutyFreeController>().Init(p, costumePage);
		return dutyfree.GetComponent<DutyFreeController> ();
	}

    public void DutyFree2 (DutyFreeController.Page p = DutyFreeController.Page.MAIN)
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
        GameObject dutyfree = (GameObject)Instantiate (Resources.Load ("Game/UI/DutyFree", typeof(GameObject)) as GameObject);
        dutyfree.transform.parent = dutyfree_parent.transform;
        dutyfree.transform.localScale = Vector3.one;
        dutyfree.GetComponent<DutyFreeController>().Init(p, 0);
    }

	public void Quest ()
	{
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
		GameObject quest = (GameObject)Instantiate (Resources.Load ("Game/UI/Quest", typeof(GameObject)) as GameObject);
		quest.transform.parent = quest_parent.transform;
		quest.transform.localScale = Vector3.one;
	}

	public void Record ()
	{
        // The indicator also blocks the Escape check in Update while the leaderboard or
        // achievement screen opens.
        SetIndicator(true, 1.0f);

		SocialController.Instance.OpenLeaderboard ();
	}

	public void Achivement ()
	{
        SetIndicator(true, 1.0f);

		SocialController.Instance.OpenAchiv ();
	}

    public void SetQuestButton()
    {
        // A quest is ready when its count reaches its threshold (5, 5 and 10) and it is not yet
        // cleared; for example, quest 3 at count 9 is not ready, and at 10 it is ready unless
        // cleared. If any quest is ready, the button shows with a full-white icon; otherwise the
        // icon is dimmed to black at 0.6 alpha.
        bool isquest1 = (Envirement.Instance.playerInfo.isQuest1Count >= 5 && Envirement.Instance.playerInfo.isQuest1Clear == false);
        bool isquest2 = (Envirement.Instance.playerInfo.isQuest2Count >= 5 && Envirement.Instance.playerInfo.isQuest2Clear == false);
        bool isquest3 = (Envirement.Instance.playerInfo.isQuest3Count >= 10 && Envirement.Instance.playerInfo.isQuest3Clear == false);

        if (isquest1 || isquest2 || isquest3)
        {
            questButton.SetActive(true);
            questIcon.color = new Color(1, 1, 1, 1);
        }
        else
        {
            questButton.SetActive(false);
            questIcon.color = new Color(0, 0, 0, 0.6f);
        }
    }
	//play start
	public bool PlayGame ()
	{
		// With no hearts, the stage does not start. A localized purchase popup opens, in English
		// when the language code matches none of the listed ones, and false is returned.
		if (Envirement.Instance.playerInfo.heart <= 0) {
			playCharacter.isclick = false;

			GameObject popup = (GameObject)Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject)) as GameObject);
			popup.transform.parent = popup_parent.transform;
			popup.transform.localScale = Vector3.one;

			if (Envirement.Instance.languege == "kor") {
				popup.GetComponent<PopupController> ().Init (
					string.Empty,
					"heart",
					"icon_heart3",
					"'하트'가 부족합니다.\n하트를 구매하시겠습니까?",
					"하트 부족",
					string.Empty,
					false);
			}else if (Envirement.Instance.languege == "jap") {
				popup.GetComponent<PopupController> ().Init (
					string.Empty,
					"heart",
					"icon_heart3",
					"‘ハート’不足です。\nハートを購入しますか?",
					"ハート不足",
					string.Empty,
					false);
			}
			else if (Envirement.Instance.languege == "chitrad") {
				popup.GetComponent<PopupController> ().Init (
					string.Empty,
					"heart",
					"icon_heart3",
					"心不足，需要購買嗎？",
					"心不足",
					string.Empty,
					false);
			}else if (Envirement.Instance.languege == "chisimp") {
				popup.GetComponent<PopupController> ().Init (
					string.Empty,
					"heart",
					"icon_heart3",
					"心不足，需要购买吗？",
					"心不足",
					string.Empty,
					false);
			}else if (Envirement.Instance.languege == "frn") {
				popup.GetComponent<PopupController> ().Init (
					string.Empty,
					"heart",
					"icon_heart3",					
					"Votre \"Cœur\" est insuffisant. Voulez-vous en acheter ?",					
					"Cœur insuffisant",
					string.Empty,
					false);
			}else if (Envirement.Instance.languege == "ger") {
				popup.GetComponent<PopupController> ().Init (
					string.Empty,
					"heart",
					"icon_heart3",					
					"Ihr 'Herz' reicht nicht aus Möchten Sie kaufen?",					
					"Nicht ausreichendes Herz",
					string.Empty,
					false);
			}else if (Envirement.Instance.languege == "ital") {
				popup.GetComponent<PopupController> ().Init (
					string.Empty,
					"heart",
					"icon_heart3",					
					"Il tuo 'Cuore' è insufficiente. Vuoi acquistare?",					
					"Cuore insufficiente",
					string.Empty,
					false);
			}else if (Envirement.Instance.languege == "por") {
				popup.GetComponent<PopupController> ().Init (
					string.Empty,
					"heart",
					"icon_heart3",					
					"Você tem insuficiente \"coração\". Você gostaria de comprar?",					
					"Coração insuficiente",
					string.Empty,
					false);
			}else if (Envirement.Instance.languege == "span") {
				popup.GetComponent<PopupController> ().Init (
					string.Empty,
					"heart",
					"icon_heart3",					
					"Tu \"Corazón\" es insuficiente. ¿Deseas comprar?",					
					"Corazón insuficiente",
					string.Empty,
					false);
			}else if (Envirement.Instance.languege == "rus") {
				popup.GetComponent<PopupController> ().Init (
					string.Empty,
					"heart",
					"icon_heart3",					
					"Вам не хватает 'Сердец' Вы хотите приобрести?",					
					"Недостаточно сердец",
					string.Empty,
					false);
			}else{
				popup.GetComponent<PopupController> ().Init (
					string.Empty,
					"heart",
					"icon_heart3",
					"Your 'Heart' is insufficient.\nWould you like to purchase?",
					"Insufficient heart",
					string.Empty,
					false);
			}

			// The OK button is wired to OpenHeartStore on this GameObject by method name.
			popup.GetComponent<PopupController> ().SetOKEvent (this.gameObject, "OpenHeartStore");

			return false;
		}

		// Only the first successful call consumes a heart and starts loading; later calls return
		// true and do nothing else.
		if (!isPlay) {
			dontCollider.SetActive (true);
			isPlay = true;
			GetComponent<HeartController>().ComsumeHeart();
			playCharacter.IsSelect ();
			StartCoroutine ("StartGame");
		}
		return true;
	}

	public void OpenHeartStore(){
		GameObject store = (GameObject)Instantiate (Resources.Load ("Game/UI/HeartStore", typeof(GameObject)) as GameObject);
		store.transform.parent = store_parent.transform;
		store.transform.localScale = Vector3.one;
	}

	IEnumerator StartGame ()
	{
		_envr.PopFocus ();
		menuObject.GetComponent<TweenAlpha> ().PlayForward ();
		loading.SetActive (true);
		loading.GetComponent<TweenAlpha> ().PlayForward ();
		yield return new WaitForSeconds (1.5f);
		// stage_build is stored as the next scene name before the Loading scene loads.
		Envirement.Instance.nextSceneName = "stage_build";
		SceneManager.LoadSceneAsync ("Loading");
	}

    public void HelperClose()
    {
        helperObject.SetActive(false);
    }

    /// <summary>
    /// When b is true, the indicator is created once under popup_parent and re-initialised with sec
    /// on each call. When b is false, it is closed if it exists.
    /// </summary>
    public void SetIndicator(bool b, float sec)
    {
        if(b)
        {
            if(indicator == null)
            {
          		indicator = (GameObject)Instantiate (Resources.Load ("Game/UI/Indicator", typeof(GameObject)) as GameObject);
        		indicator.transform.parent = popup_parent.transform;
                indicator.transform.position = Vector3.zero;
		        indicator.transform.localScale = Vector3.one;                
            }

            indicator.GetComponent<IndicatorController>().Init(true, sec);
        }
        else
        {
            if(indicator != null)
            {
                indicator.GetComponent<IndicatorController>().Close();
            }
        }
    }
}
