/*
 * Runs the HUD for this mode: it scrolls the background panels, plays the intro sequence that ends
 * by starting the game, shows the distance and gem-piece gauge, opens the pause and result popups,
 * and draws two drag arrows that point at the balloon. Init must run before Update or any public
 * method, because they all use the game controller or balloon that Init looks up. Pause hands
 * SetPlay to the pause popup as its destroy event.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class HalloHUDController : MonoBehaviour
{
	HalloGameController _game;
	HalloBalloonController balloon;
	public AirWaterController air;
	public GameObject result_parent;
	public GameObject pause_parent;

	[SerializeField] GameObject object_letsploat;
	[SerializeField] public GameObject object_loading;

	GameObject character;

	public UILabel point;
	public NGUISpriteNumber mitter;
	public UILabel gem;
	public GameObject gemGage;
	public GameObject[] gempiece;
	public UILabel label_gem;
	public UILabel label_point;
	int gempieceCount;
	int gemCount;

	public bool isDay = true;

	public GameObject[] bgObjs;
	float bgObjMovelen = 0.0f;
	float bgObjSpeed = 70.0f;
	int bgObjIdx = 0;

	public GameObject warning_obj;

	int touchState = 0;
	int touchState2 = 0;
	public GameObject arrow;
	public GameObject arrow_r;
	public ParticleSystem arrowPtc1;
	public ParticleSystem arrowPtc2;
	public GameObject arrowPoint;

	private bool ispause = false;

	[SerializeField] AudioClip startClip;
	
	void Update ()
	{
		if (ispause)
		{
			return;
		}
		air.IsUpdate();
		if (_game.isStart)
		{
			for (int i = 0; i < bgObjs.Length; i++)
			{
				bgObjs[i].transform.localPosition -= Vector3.right * bgObjSpeed * Time.deltaTime;
			}
			bgObjMovelen += bgObjSpeed * Time.deltaTime;
			// The panels are spaced 2250 apart. Each time the row scrolls one panel width, the
			// panel at bgObjIdx jumps forward by width times count. With 3 panels, panel 0 moves
			// 6750 to the right and the index becomes 1, so the panels recycle in the order 0, 1,
			// 2, 0.
			if (bgObjMovelen > 2250.0f)
			{
				// Subtracting keeps the overshoot from a long frame, so the panels do not drift
				// out of step.
				bgObjMovelen -= 2250.0f;
				bgObjs[bgObjIdx].transform.localPosition += Vector3.right * 2250 * bgObjs.Length;
				bgObjIdx++;
				bgObjIdx %= bgObjs.Length;
			}
		}
	}

	void OnApplicationFocus(bool focus)
	{
		//ここでOFF画面に行くと勝手にポーズ
		if (!focus)
		{
			// Only mobile builds pause on focus loss, and Pause ignores the call before the game
			// starts or while already paused.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Pause ();
			}
		}
	}

	//HUD用
	public void Init()
	{
		_game = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();
		balloon = _game.balloon;
		GetComponent<GemController>().Init();
		GetComponent<HeartController>().Init();
		air.init(Envirement.Instance.playerInfo.maxAir, _game.air);

		//loading関連
		character = GameObject.FindGameObjectWithTag("balloon");
		Vector3 charapos = Camera.main.WorldToScreenPoint (character.transform.position);
		Vector3 charaworldpos = UICamera.mainCamera.ScreenToWorldPoint(charapos);
		charaworldpos.z = 0;
		// The balloon stays hidden until LoadEvent pops it back in with its scale and fade tweens.
		character.SetActive(false);
		arrow.SetActive (false);
		arrow_r.SetActive (false);
		StartCoroutine("LoadEvent");

		warning_obj.SetActive(false);

		point.text = "0";
		mitter.SetNumber ("0.");
		gempieceCount = 0;
		gemCount = 0;
		gem.text = "0";
		for (int i = 0; i < gempiece.Length; i++)
		{
			gempiece[i].SetActive(false);
		}
	}

	/// <summary>
	/// The sequence waits 0.5 s and then starts the loading screen's tweens. After 1.5 s it hides
	/// that screen and shows the balloon. After 0.5 s it shows the start banner, after 0.3 s it
	/// plays the start sound, and after 2.7 s it hides the banner and calls StartGame, about 5.5 s
	/// after Init.
	/// </summary>
	IEnumerator LoadEvent()
	{
		yield return new WaitForSeconds(0.5f);
		TweenAlpha[] tas = object_loading.GetComponentsInChildren<TweenAlpha>();
		TweenPosition[] tps = object_loading.GetComponentsInChildren<TweenPosition>();

		for (int i = 0; i < tas.Length; i++)
		{
			tas[i].enabled = true;
		}
		for (int i = 0 ; i < tps.Length ; i++)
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
		object_letsploat.SetActive (true);
		object_letsploat.GetComponent<TweenAlpha> ().PlayForward ();
		yield return new WaitForSeconds (0.3f);
		_game.PlaySFX (startClip);
		yield return new WaitForSeconds (2.7f);
		object_letsploat.SetActive (false);
		_game.StartGame ();
	}

	public void AddPoint()
	{
		StartEff (label_point.gameObject, 1);
	}

	public void SetMitter(float m)
	{
		// The value is truncated, so 12.9 shows as "12.".
		string str = string.Format("{0}.", (int)m );
		mitter.SetNumber(str);
	}

	public void AddGemPiece()
	{
		gempieceCount++;
		// Slots up to the piece count, capped at the array length, are shown, and only the ones
		// not yet visible fade in.
		for (int i = 0; i < Mathf.Clamp(gempieceCount, 0, gempiece.Length); i++)
		{
			if (!gempiece[i].activeSelf)
			{
				gempiece[i].SetActive(true);
				gempiece[i].GetComponent<TweenAlpha>().PlayForward();
			}			
		}

		// Six pieces make one gem. With a count of 6, gemCount rises by 1 and the count drops to
		// 0; the modulo keeps any surplus.
		if (gempieceCount >= 6)
		{
			gemCount += gempieceCount / 6;
			gem.text = gemCount.ToString("0");
			gempieceCount %= 6;
			StartEff(label_gem.gameObject, 1);
			// This starts after the count is reduced, so the gauge is redrawn with the leftover
			// pieces.
			StartCoroutine("GemPieceReset");
		}
	}

	/// <summary>
	/// Copies a label under the same parent and writes the signed amount. The copy floats 60 units
	/// up while fading over 3 s, but EffEnable destroys it after 1.9 s.
	/// </summary>
	public void StartEff(GameObject obj, int num)
	{
		GameObject eff = GameObject.Instantiate(obj) as GameObject;
		eff.transform.parent = obj.transform.parent;
		eff.transform.localPosition = Vector3.zero;
		eff.transform.localScale = Vector3.one;
		eff.SetActive(true);
		string str = num.ToString();
		string mark = "+";
		if (num < 0)
		{
			mark = string.Empty;
		}
		eff.GetComponent<UILabel>().text = mark + str;
		TweenPosition tp = eff.GetComponent<TweenPosition>();
		TweenAlpha ta = eff.GetComponent<TweenAlpha>();
		tp.from = new Vector3(0, 0, 0);
		tp.to = new Vector3(0, 60.0f, 0);
		tp.duration = 3;
		ta.from = 1;
		ta.to = 0;
		ta.duration = 3;
		tp.ResetToBeginning();
		tp.PlayForward();
		ta.ResetToBeginning();
		ta.PlayForward();
		StartCoroutine(EffEnable(eff));
	}

	IEnumerator EffEnable(GameObject go)
	{
		yield return new WaitForSeconds(1.9f);
		GameObject.Destroy (go);
	}

	IEnumerator GemPieceReset()
	{
		// A copy of the gauge is placed at the gauge's position while the pieces fade out one by
		// one, 0.1 s apart.
		GameObject obj = GameObject.Instantiate(gemGage) as GameObject;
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
			bool show = i < gempieceCount;
			gempiece[i].SetActive(show);
			if (show)
			{
				gempiece[i].GetComponent<TweenAlpha>().PlayForward();
			}
		}
	}

	public void Pause()
	{
		if (!_game.isStart || ispause) {
			return;
		}
		_game.PlaySFX(SFXController.SFXTYPE.CLICK_OK);
		GameObject obj = GameObject.Instantiate(Resources.Load("Game/UI/HalloPaused", typeof(GameObject))) as GameObject;
		obj.transform.parent = pause_parent.transform;
		obj.transform.localScale = Vector3.one;
		// ispause stops Update's scrolling and blocks a second popup until SetPlay clears it.
		ispause = true;
		_game.PauseGame (true);
		obj.GetComponent<PauseController>().SetDestroyEvent(gameObject, "SetPlay");
	}

	public void SetPlay()
	{
		ispause = false;
		_game.PauseGame (false);
	}

	public void SetResult()
	{
		GameObject obj = GameObject.Instantiate(Resources.Load("Game/UI/HalloResult", typeof(GameObject))) as GameObject;
		obj.transform.parent = pause_parent.transform;
		obj.transform.localScale = Vector3.one;
		// Unlike Pause, this stops Update's scrolling without calling PauseGame.
		ispause = true;
		obj.GetComponent<HalloResultController>().Init();
	}

	public void TestResult()
	{
		SceneManager.LoadSceneAsync("WorldMenu");
	}

	public void SetWarning(bool b)
	{
		warning_obj.SetActive(b);
	}

	public void ArrowDelete()
	{
		arrow.SetActive (false);
		arrow_r.SetActive (false);
	}

	/// <summary>
	/// Each arrow has a two-step touch state. The first call that is not an end call fades the
	/// arrow in and starts its particles, and later calls only move it. An end call fades it out
	/// and rearms the start. The arrow aims at the balloon's position, not at _target.
	/// </summary>
	public void ArrowUISet(bool isEnd, Vector3 _mpos, Vector3 _target)
	{
		if (isEnd) {
			touchState = 0;
			EndArrow ();
		} else {
			if (touchState == 0) {
				touchState += 1;
				StartArrow (_mpos, _target);
			} else if (touchState == 1) {
				SetArrow (_mpos, _target);
			}
		}
	}

	void StartArrow(Vector3 mpos, Vector3 target)
	{
		arrowPtc1.emissionRate = 10;
		arrow.GetComponent<TweenAlpha> ().PlayForward ();
		SetArrow (mpos, target);
	}

	void SetArrow(Vector3 mpos, Vector3 target)
	{
		arrow.SetActive (true);
		mpos.z = 0;
		arrow.transform.position = UICamera.mainCamera.ScreenToWorldPoint (mpos);
		Vector3 pos = Camera.main.WorldToScreenPoint (balloon.transform.position);
		Vector3 worldPos = UICamera.mainCamera.ScreenToWorldPoint(pos);
		worldPos.z = 0;
		arrowPoint.transform.position = worldPos;
		// Vector3.Angle is unsigned (0 to 180), so the sign is flipped when the balloon lies to
		// the right. For a balloon directly to the right, 90 becomes -90 and the arrow turns
		// clockwise to point at it.
		float angle = Vector3.Angle(Vector3.up, arrowPoint.transform.localPosition - arrow.transform.localPosition);
		if ((arrowPoint.transform.localPosition - arrow.transform.localPosition).x > 0)
		{
			angle = -angle;
		}
		arrow.transform.localEulerAngles = new Vector3(0,0,angle);
	}

	void EndArrow()
	{
		arrowPtc1.emissionRate = 0;
		arrow.GetComponent<TweenAlpha> ().PlayReverse ();
	}

	public void ArrowRUISet(bool isEnd, Vector3 _mpos, Vector3 _target)
	{
		if (isEnd) {
			touchState2 = 0;
			EndArrowR ();
		} else {
			if (touchState2 == 0) {
				touchState2 += 1;
				StartArrowR (_mpos, _target);
			} else if (touchState2 == 1) {
				SetArrowR (_mpos, _target);
			}
		}
	}

	void StartArrowR(Vector3 mpos, Vector3 target)
	{
		arrowPtc2.emissionRate = 10;
		arrow_r.GetComponent<TweenAlpha> ().PlayForward ();
		SetArrowR (mpos, target);
	}

	void SetArrowR(Vector3 mpos, Vector3 target)
	{
		arrow_r.SetActive (true);
		mpos.z = 0;
		arrow_r.transform.position = UICamera.mainCamera.ScreenToWorldPoint (mpos);
		Vector3 pos = Camera.main.WorldToScreenPoint (balloon.transform.position);
		Vector3 worldPos = UICamera.mainCamera.ScreenToWorldPoint(pos);
		worldPos.z = 0;
		arrowPoint.transform.position = worldPos;
		float angle = Vector3.Angle(Vector3.up, arrowPoint.transform.localPosition - arrow_r.transform.localPosition);
		if ((arrowPoint.transform.localPosition - arrow_r.transform.localPosition).x > 0)
		{
			angle = -angle;
		}
		// The 180 degree turn about y mirrors the arrow and reverses its z rotation, so the angle
		// is negated again to keep it aimed at the balloon.
		arrow_r.transform.localEulerAngles = new Vector3(0,180,-angle);
	}

	void EndArrowR()
	{
		arrowPtc2.emissionRate = 0;
		arrow_r.GetComponent<TweenAlpha> ().PlayReverse ();
	}

	public void AddGem(int n)
	{
		GetComponent<GemController>().AddGem(n);
	}

	public void AddHeart(int n)
	{
		GetComponent<HeartController>().AddHeart(n);
	}

}
