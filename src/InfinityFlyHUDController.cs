/*
 * Drives the in-game HUD for both mission types. Init finds the game controller, sets up the gem
 * and heart components, resets the labels and background patterns for the active type, and starts
 * LoadEvent, which plays the intro and then calls StartGame. Public methods update the score,
 * distance, timer and gem labels, and draw two arrows that point from a touch toward the balloon.
 * Pause, SetPlay and SetResult share the ispause flag, so a result screen blocks later pause
 * requests.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class InfinityFlyHUDController : MonoBehaviour
{

	private InfinityFlyGameController _game;
	private InfinityFlyBalloonController balloon;

	public GameObject result_parent;
	public GameObject pause_parent;
	[SerializeField]
	private GameObject object_letsploat;
	[SerializeField]
	public GameObject object_loading;

	GameObject character;
	[SerializeField]
	GameObject[] infoUI;

	public UILabel point;
	public NGUISpriteNumber mitter;

	public UILabel gem;
	public GameObject gemGage;
	public GameObject[] gempiece;
	public UILabel label_gem;

	public UILabel label_point;

	[SerializeField]
	private UILabel gem_happy;
	[SerializeField]
	private GameObject gemGage_happy;
	[SerializeField]
	private GameObject[] gempiece_happy;
	[SerializeField]
	private UILabel label_gem_happy;
	[SerializeField]
	private NGUISpriteNumber time_sec_happy;
	[SerializeField]
	private NGUISpriteNumber time_msec_happy;


	/// <summary>
	/// Pieces collected toward the next gem; AddGemPiece folds every 6 pieces into gemCount and
	/// keeps the remainder here.
	/// </summary>
	private int gempieceCount;
	private int gemCount;

	public BackgroundPatternEffect[] bgPattern;

	public bool isDay = true;

	public GameObject warning_obj;

	public GameObject bg_light;
	public GameObject bg_night;


	#region allArrow
	/// <summary>
	/// Per-arrow touch phase for ArrowUISet and ArrowRUISet: 0 means no touch is active, and 1
	/// means a touch has started and later calls only move the arrow.
	/// </summary>
	int touchState = 0;
	int touchState2 = 0;
	public GameObject arrow;
	public GameObject arrow_r;
	public ParticleSystem arrowPtc1;
	public ParticleSystem arrowPtc2;
	public GameObject arrowPoint;
	#endregion

	private bool ispause = false;

	[SerializeField]
	AudioClip startClip;
	// Use this for initialization
	public void Init()
	{
		// Must run before any other public method, since they all read _game or balloon; it needs
		// an object tagged GameController that carries an InfinityFlyGameController.
		_game = GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>();

		balloon = _game.balloon;
		this.GetComponent<GemController>().Init();
		this.GetComponent<HeartController>().Init();

		character = GameObject.FindGameObjectWithTag("balloon");
		Vector3 p = Camera.main.WorldToScreenPoint(character.transform.position);
		Vector3 tp = UICamera.mainCamera.ScreenToWorldPoint(p);
		tp.z = 0;

		// The balloon and both arrows stay hidden until LoadEvent shows the balloon after the
		// loading screen.
		character.SetActive(false);
		arrow.SetActive(false);
		arrow_r.SetActive(false);

		StartCoroutine("LoadEvent");


		warning_obj.SetActive(false);

		for(int i=0; i<bgPattern.Length; i++)
		{
			bgPattern[i].Init();
		}


		// Each mission type shows its own info panel (infoUI 0 or 1) and background (pattern 0 or
		// 4), and resets only the labels on that panel.
		if (_game.game_type == InfinityFlyGameController.MissionType.TYPE_INFINITY)
		{
			infoUI[0].SetActive(true);
			infoUI[1].SetActive(false);
			bgPattern[0].SetEnable(true);
			bgPattern[1].SetEnable(false);
			bgPattern[2].SetEnable(false);
			bgPattern[3].SetEnable(false);
			bgPattern[4].gameObject.SetActive(false);
			point.text = "0";
			mitter.SetNumber("+0.");
			gem.text = "0";
			for(int i=0; i<gempiece.Length; i++)
			{
				gempiece[i].SetActive(false);
			}
			
		}
		else if (_game.game_type == InfinityFlyGameController.MissionType.TYPE_HAPPY)
		{
			infoUI[0].SetActive(false);
			infoUI[1].SetActive(true);
			bgPattern[0].SetEnable(false);
			bgPattern[1].SetEnable(false);
			bgPattern[2].SetEnable(false);
			bgPattern[3].SetEnable(false);
			bgPattern[4].SetEnable(true);
			gem_happy.text = "0";
			for(int i=0; i<gempiece_happy.Length; i++)
			{
				gempiece_happy[i].SetActive(false);
			}
			// The happy mode timer starts at 60.00, the upper bound SetTimer clamps to.
			time_sec_happy.SetNumber("60");
			time_msec_happy.SetNumber("00");
		}

		gempieceCount = 0;
		gemCount = 0;
	}

	IEnumerator LoadEvent()
	{
		// Intro timeline: the loading tweens start at 0.5 s, loading hides and the balloon fades
		// in at 2.0 s, the start banner appears at 2.5 s, the start sound plays at 2.8 s, and
		// StartGame runs at 5.5 s.
		yield return new WaitForSeconds(0.5f);

		TweenAlpha[] tas = object_loading.GetComponentsInChildren<TweenAlpha>();
		TweenPosition[] tps = object_loading.GetComponentsInChildren<TweenPosition>();
		for(int i=0; i<tas.Length; i++)
		{
			tas[i].enabled = true;
		}
		for(int i=0; i<tps.Length; i++)
		{
			tps[i].enabled = true;
		}

		yield return new WaitForSeconds(1.5f);

		object_loading.SetActive(false);

		if (character != null)
		{
			character.SetActive(true);
			character.GetComponent<TweenScale>().ResetToBeginning();
			character.GetComponent<TweenScale>().PlayForward();
			character.GetComponent<TweenAlpha>().ResetToBeginning();
			character.GetComponent<TweenAlpha>().PlayForward();
		}

		yield return new WaitForSeconds(0.5f);
		object_letsploat.SetActive(true);
		object_letsploat.GetComponent<TweenAlpha>().PlayForward();

		yield return new WaitForSeconds(0.3f);
		_game.PlaySFX(startClip);

		yield return new WaitForSeconds(2.7f);
		object_letsploat.SetActive(false);
		_game.StartGame();
	
	}

	// Update is called once per frame
	void Update()
	{
		if (ispause)
			return;
	}

	void OnApplicationFocus(bool focus)
	{
		if(!focus)
		{
			// Only on Android and iOS does losing focus open the pause panel; Pause's own guard
			// prevents a second panel if one is already open.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Pause();
			}
		}
	}

	//MARK: -HUD Method
	public void AddPoint()
	{
		point.text = _game.point.ToString ("0");
		StartEff(label_point.gameObject, 1);
	}

    public void SetMitter(float m)
    {
        // The cast truncates toward zero, so 12.9 shows as "+12.".
        string s = string.Format("+{0}.", (int)m);
        mitter.SetNumber(s);
    }

	public void SetTimer(float sec)
	{
		// Seconds and hundredths: 12.345 gives "12" and FloorToInt(1234.5 % 100) = 34, so "34";
		// any value above 60 shows "60" and "00".
		sec = Mathf.Clamp(sec, 0f, 60f);
		time_sec_happy.SetNumber(string.Format("{0:00}",(int)sec));
		time_msec_happy.SetNumber (string.Format ("{0:00}", Mathf.FloorToInt ((sec * 100) % 100)));
	}

	public void AddGemPiece()
	{
		gempieceCount++;

		// The mission type picks which gauge and label set gets updated; the counters themselves
		// are shared by both types.
		if (_game.game_type == InfinityFlyGameController.MissionType.TYPE_INFINITY)
		{
			// Lights pieces 0 to min(count, length) - 1 that are not already shown, so only new
			// pieces fade in.
			for(int i=0; i<Mathf.Clamp(gempieceCount,0,gempiece.Length); i++)
			{
				if(!gempiece[i].activeSelf)
				{
					gempiece[i].SetActive(true);
					gempiece[i].GetComponent<TweenAlpha>().PlayForward();
				}
			}

			// On the sixth piece, gemCount rises by 6 / 6 = 1 and the count drops to 6 % 6 = 0.
			// GemPieceReset then clears the gauge.
			if (gempieceCount >= 6)
			{
				gemCount += gempieceCount / 6;
				gem.text = gemCount.ToString("0");
				gempieceCount %= 6;
				StartEff (label_gem.gameObject, 1);
				StartCoroutine("GemPieceReset");
			}
		}
		else if (_game.game_type == InfinityFlyGameController.MissionType.TYPE_HAPPY)
		{
			for(int i=0; i<Mathf.Clamp(gempieceCount,0,gempiece_happy.Length); i++)
			{
				if(!gempiece_happy[i].activeSelf)
				{
					gempiece_happy[i].SetActive(true);
					gempiece_happy[i].GetComponent<TweenAlpha>().PlayForward();
				}
			}

			if (gempieceCount >= 6)
			{
				gemCount += gempieceCount / 6;
				gem_happy.text = gemCount.ToString("0");
				gempieceCount %= 6;
				StartEff (label_gem_happy.gameObject, 1);
				StartCoroutine("GemPieceReset");
			}
		}

	}

	/// <summary>
	/// Spawns a floating "+n" label as a sibling of obj and centred on their parent. A negative n
	/// already prints its minus sign, so the plus is dropped, and 0 shows "+0".
	/// </summary>
	public void StartEff(GameObject obj, int num)
	{
		GameObject _obj = Instantiate(obj);
		_obj.transform.parent = obj.transform.parent;
		_obj.transform.localPosition = Vector3.zero;
		_obj.transform.localScale = Vector3.one;
		_obj.SetActive(true);
		string pm = num.ToString();
		string pm2 = "+";
		if (num < 0)
		{
			pm2 = string.Empty;
		}
		_obj.GetComponent<UILabel>().text = pm2 + pm;
		TweenPosition tp = _obj.GetComponent<TweenPosition>();
		TweenAlpha ta = _obj.GetComponent<TweenAlpha>();
		tp.from = new Vector3(0, 0, 0);
		// The copy drifts 60 units up and fades from 1 to 0, both over 3 s, while EffEnable
		// destroys it 1.9 s after it starts.
		tp.to = new Vector3(0, 60, 0);
		tp.duration = 3f;
		ta.from = 1;
		ta.to = 0;
		ta.duration = 3f;
		tp.ResetToBeginning();
		tp.PlayForward();
		ta.ResetToBeginning();
		ta.PlayForward();
		StartCoroutine(EffEnable(_obj));
	}


	IEnumerator EffEnable(GameObject go)
	{
		yield return new WaitForSeconds(1.9f);
		Destroy(go);
	}

	/// <summary>
	/// Spawns a copy of the gauge at the gauge's position, then fades the pieces out one by one,
	/// 0.1 s apart, and waits 0.5 s more.
	/// </summary>
	IEnumerator GemPieceReset()
	{
		if (_game.game_type == InfinityFlyGameController.MissionType.TYPE_INFINITY)
		{
			GameObject obj = Instantiate(gemGage);
			obj.transform.parent = gemGage.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = gemGage.transform.localPosition;
			obj.SetActive(true);

			for (int i = 0; i < gempiece.Length; i++)
			{
				gempiece[i].GetComponent<TweenAlpha>().PlayReverse();
				yield return new WaitForSeconds(0.1f);
			}

			yield return new WaitForSeconds(0.5f);
			for (int i = 0; i < gempiece.Length; i++)
			{
				// gempieceCount is read after the waits, so pieces collected while the gauge was
				// fading are lit again here.
				gempiece[i].SetActive(i < gempieceCount);
				if (i < gempieceCount)
					gempiece[i].GetComponent<TweenAlpha>().PlayForward();
			}
		}
		else if (_game.game_type == InfinityFlyGameController.MissionType.TYPE_HAPPY)
		{
			GameObject obj = Instantiate(gemGage_happy);
			obj.transform.parent = gemGage_happy.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = gemGage_happy.transform.localPosition;
			obj.SetActive(true);

			for (int i = 0; i < gempiece_happy.Length; i++)
			{
				gempiece_happy[i].GetComponent<TweenAlpha>().PlayReverse();
				yield return new WaitForSeconds(0.1f);
			}

			yield return new WaitForSeconds(0.5f);
			for (int i = 0; i < gempiece_happy.Length; i++)
			{
				gempiece_happy[i].SetActive(i < gempieceCount);
				if (i < gempieceCount)
					gempiece_happy[i].GetComponent<TweenAlpha>().PlayForward();
			}
		}
	}


	#region Button_Method

	public void Pause()
	{
		// Ignored before the game starts and while ispause is set; SetResult also sets ispause, so
		// no pause panel opens over a result screen.
		if(!_game.isStart || ispause) return;

		_game.PlaySFX(SFXController.SFXTYPE.CLICK_OK);

		GameObject pause = Instantiate(Resources.Load("Game/UI/MissionPaused", typeof(GameObject)) as GameObject);
		pause.transform.parent = pause_parent.transform;
		pause.transform.localScale = Vector3.one;

		ispause = true;
		_game.PauseGame(true);

		if (_game.game_type == InfinityFlyGameController.MissionType.TYPE_HAPPY)
		{
			pause.GetComponent<PauseController>().SetMissionObj();
		}
		// Hands the panel this object and the method name SetPlay; SetPlay clears ispause and
		// unpauses the game controller.
		pause.GetComponent<PauseController>().SetDestroyEvent(this.gameObject, "SetPlay");

	}

	public void SetPlay()
	{
		ispause = false;
		_game.PauseGame(false);

	}

	#endregion

	/// <summary>
	/// Opens the result panel for the active mission type under pause_parent; setting ispause
	/// blocks any later pause request.
	/// </summary>
	public void SetResult()
	{
		if (_game.game_type == InfinityFlyGameController.MissionType.TYPE_HAPPY)
		{
			GameObject result = Instantiate (Resources.Load ("Game/UI/HappyResult", typeof(GameObject)) as GameObject);
			result.transform.parent = pause_parent.transform;
			result.transform.localScale = Vector3.one;

			ispause = true;
			result.GetComponent<HappylandResultController> ().Init ();
		}
		else if (_game.game_type == InfinityFlyGameController.MissionType.TYPE_INFINITY)
		{
			GameObject result = Instantiate (Resources.Load ("Game/UI/MissionResult", typeof(GameObject)) as GameObject);
			result.transform.parent = pause_parent.transform;
			result.transform.localScale = Vector3.one;

			ispause = true;
			result.GetComponent<InfinityFlyResultController> ().Init ();
		}
	}

	public void TestResult()
	{
		SceneManager.LoadSceneAsync("WorldMenu");
	}

	public void SetWarning(bool b)
	{
		warning_obj.SetActive(b);
	}



	#region AllArrow

	/// <summary>
	/// Hides both arrows and stops their particles at once, without fading and without resetting
	/// touchState or touchState2.
	/// </summary>
	public void ArrowDelete()
	{
		arrow.SetActive (false);
		arrow_r.SetActive (false);
		arrowPtc1.emissionRate = 0;
		arrowPtc2.emissionRate = 0;
	}

	/// <summary>
	/// A touch's first call starts the arrow and its later calls move it; an end call resets the
	/// phase and fades the arrow out. _target is passed along but not read when placing the arrow.
	/// </summary>
	public void ArrowUISet(bool isEnd, Vector3 _mpos, Vector3 _target)
	{
		if (isEnd) {
			// end
			touchState = 0;
			EndArrow ();
		} else {
			// touch
			if (touchState == 0) {
				// start
				touchState ++;
				StartArrow (_mpos, _target);
			} else if (touchState == 1) {
				// Move
				SetArrow(_mpos, _target);
			}
		}
	}

	void StartArrow(Vector3 mpos, Vector3 target)
	{
		arrowPtc1.emissionRate = 10f;
		arrow.GetComponent<TweenAlpha>().PlayForward ();
		SetArrow (mpos, target);
	}

	void SetArrow(Vector3 mpos, Vector3 target)
	{
		arrow.SetActive (true);
		mpos.z = 0;
		// The touch is in screen pixels; converting it through the UI camera puts the arrow under
		// the finger in UI space.
		arrow.transform.position = UICamera.mainCamera.ScreenToWorldPoint (mpos);

		// The balloon's world position goes through the main camera to screen space and then
		// through the UI camera, so arrowPoint sits over the balloon in UI space.
		Vector3 p = Camera.main.WorldToScreenPoint(balloon.transform.position);
		Vector3 tp = UICamera.mainCamera.ScreenToWorldPoint(p);
		tp.z = 0;

		arrowPoint.transform.position = tp;

		// Vector3.Angle has no sign, so it is negated when the balloon lies to the right. A
		// positive z angle turns counterclockwise: a balloon directly to the right gives 90, then
		// -90, which turns the arrow's up direction to point right.
		float angl = Vector3.Angle (Vector3.up,
			(arrowPoint.transform.localPosition - arrow.transform.localPosition));
		if ((arrowPoint.transform.localPosition - arrow.transform.localPosition).x > 0) {
			angl *= -1;
		}
		arrow.transform.localEulerAngles = new Vector3 (0, 0, angl);
	}

	void EndArrow()
	{
		arrowPtc1.emissionRate = 0f;
		arrow.GetComponent<TweenAlpha>().PlayReverse ();
	}




	public void ArrowRUISet(bool isEnd, Vector3 _mpos, Vector3 _target)
	{
		if (isEnd) {
			// end
			touchState2 = 0;
			EndArrowR();
		} else {
			// touch
			if (touchState2 == 0) {
				// start
				touchState2 ++;
				StartArrowR(_mpos, _target);
			} else if (touchState2 == 1) {
				// Move
				SetArrowR(_mpos, _target);
			}
		}
	}

	void StartArrowR(Vector3 mpos, Vector3 target)
	{
		arrowPtc2.emissionRate = 10f;
		arrow_r.GetComponent<TweenAlpha>().PlayForward ();
		SetArrowR (mpos, target);
	}

	void SetArrowR(Vector3 mpos, Vector3 target)
	{
		arrow_r.SetActive (true);
		mpos.z = 0;
		arrow_r.transform.position = UICamera.mainCamera.ScreenToWorldPoint (mpos);

		Vector3 p = Camera.main.WorldToScreenPoint(balloon.transform.position);
		Vector3 tp = UICamera.mainCamera.ScreenToWorldPoint(p);
		tp.z = 0;

		arrowPoint.transform.position = tp;

		float angl = Vector3.Angle (Vector3.up,
			(arrowPoint.transform.localPosition - arrow_r.transform.localPosition));
		if ((arrowPoint.transform.localPosition - arrow_r.transform.localPosition).x > 0) {
			angl *= -1;
		}
		// The 180 degree turn about y mirrors the sprite and reverses the sense of z rotation, so
		// the angle is negated again. The mirrored arrow's up direction still points at the
		// balloon.
		arrow_r.transform.localEulerAngles = new Vector3 (0, 180, -angl);
	}

	void EndArrowR()
	{
		arrowPtc2.emissionRate = 0f;
		arrow_r.GetComponent<TweenAlpha>().PlayReverse ();
	}
	#endregion


	#region gem & heart

	public void AddGem(int n)
	{
		// Both calls forward to components on this object that Init initialised.
		GetComponent<GemController>().AddGem(n);
	}

	public void AddHeart(int n)
	{
		GetComponent<HeartController>().AddHeart(n);
	}

	#endregion

	public void SetPattern(int _state)
	{
		_state = 5;


		// States 0–1 use pattern 0, states 2–3 pattern 1, state 4 pattern 2 and state 5 pattern 3.
		// The other patterns are switched off only when the chosen one is not already enabled.
		if (_state == 0 || _state == 1)
		{
			bgPattern[0].SetState(_state);

			if (!bgPattern[0].enabled)
			{
				bgPattern[0].SetEnable(true);
				bgPattern[1].SetEnable(false);
				bgPattern[2].SetEnable(false);
				bgPattern[3].SetEnable(false);
			}
		}
		else if (_state == 2 || _state == 3)
		{
			bgPattern[1].SetState(_state);
			if (!bgPattern[1].enabled)
			{
				bgPattern[0].SetEnable(false);
				bgPattern[1].SetEnable(true);
				bgPattern[2].SetEnable(false);
				bgPattern[3].SetEnable(false);
			}
		}
		else if (_state == 4)
		{
			bgPattern[2].SetState(_state);
			if (!bgPattern[2].enabled)
			{
				bgPattern[0].SetEnable(false);
				bgPattern[1].SetEnable(false);
				bgPattern[2].SetEnable(true);
				bgPattern[3].SetEnable(false);
			}
		}
		else if (_state == 5)
		{
			bgPattern[3].SetState(_state);
			if (!bgPattern[3].enabled)
			{
				bgPattern[0].SetEnable(false);
				bgPattern[1].SetEnable(false);
				bgPattern[2].SetEnable(false);
				bgPattern[3].SetEnable(true);
			}
		}
	}

}
