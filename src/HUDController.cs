/*
 * Drives the in-game HUD. Init links it to the tagged GameController and balloon, sets up the
 * gauges, item slots and a day or night sky, then starts LoadEvent. LoadEvent plays the intro,
 * waits for the first-run helper to be dismissed, and only then calls StartGame. While running,
 * Update feeds the mission, air and water gauges unless the game is paused. Pause and SetPlay form
 * a pair around a spawned pause panel: each toggles the game, the item slot timer and the helper
 * tween together. Other methods spawn result, game-over, indicator and floating item effects,
 * steer two touch arrows toward the balloon, and fly collected flowers into the mission gauge,
 * which counts each arrival.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HUDController : MonoBehaviour {
	/// <summary>
	/// Set by Init, and Update and most methods read it, so Init must run before anything else
	/// touches the HUD.
	/// </summary>
	private GameController _game;
	private BalloonController balloon;
	public GameObject gameover,
						effect_parent,
						result_parent,
						pause_parent,
						popup_parent;
	[SerializeField] private ItemSlotController itemSlot;
	[SerializeField] private GameObject
						object_letsploat;
	[SerializeField] public GameObject panel_loading;
	private GameObject character;
	public GameObject effects,
						textEffect,
						iconEffect;
	public GameObject HUDObject;
	public MissionRound mission;
	public AirWaterController air,
								water;
	public UILabel label_time_m,
						label_time_s,
						label_time_ms;
	public GameObject warning_obj;
	public GameObject bg_day,
						bg_night;
	public bool isDay = true;
	/// <summary>
	/// Gesture state for ArrowUISet and ArrowRUISet: 0 means the arrow has not been shown for the
	/// current drag, 1 means it is visible and only needs re-aiming.
	/// </summary>
	int touchState = 0,
		touchState2 = 0;
	public GameObject arrow,
						arrow_r;
	public ParticleSystem arrowPtc1,
						arrowPtc2;
	public GameObject arrowPoint;
	// tutorial
	[SerializeField] private AudioClip startClip;
	[SerializeField] private TweenPosition helper;
	public GameObject helperObject1,
						helperObject2;
	/// <summary>
	/// Set once by CreateHelper; Pause and SetPlay only toggle the helper tween when it is true.
	/// </summary>
	private bool isCreateHelper;
	/// <summary>
	/// Keeps Pause from stacking a second pause panel until SetPlay clears it.
	/// </summary>
	private bool ispause;
	/// <summary>
	/// Created lazily by SetIndicator and reused on later calls.
	/// </summary>
	GameObject indicator;

	/// <summary>
	/// _game and balloon are set first because the gauge setup reads _game.air and _game.water. The
	/// balloon character is hidden here and revealed by LoadEvent after the loading panel fades.
	/// </summary>
	public void Init() {
		_game = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		balloon = _game.balloon;
		GetComponent<GemController>().Init();
		GetComponent<HeartController>().Init();

		air.init(Envirement.Instance.playerInfo.maxAir, _game.air);
		water.init(Envirement.Instance.playerInfo.maxWater, _game.water);

		itemSlot.Init();
		character = GameObject.FindGameObjectWithTag("balloon");
		Vector3 temppos = Camera.main.WorldToScreenPoint(character.transform.position);
		Vector3 resultpos = UICamera.mainCamera.ScreenToWorldPoint(temppos);
		resultpos.z = 0;
		character.SetActive(false);

		arrow.SetActive(false);
		arrow_r.SetActive(false);

		StartCoroutine("LoadEvent");

		warning_obj.SetActive(false);

		bg_day.SetActive(false);
		bg_night.SetActive(false);

		// isBackground picks the sky: 0 follows the local clock, 1 forces day, 2 forces night, and
		// any other value chooses at random. In every case exactly one of bg_day and bg_night ends
		// active, with the area's sprite.
		if(Envirement.Instance.isBackground == 0) {
			System.DateTime t = System.DateTime.Now;
			// Day means local hours 7 through 17, so 06:59 and 18:00 both count as night.
			if(t.Hour > 6 && System.DateTime.Now.Hour < 18) {
				isDay = true;
				bg_day.SetActive(true);
				bg_day.GetComponent<UISprite>().spriteName = Envirement.Instance.GetSkySprite(_game.area,isDay);
			}
			else {
				isDay = false;
				bg_night.SetActive(true);
				bg_night.GetComponent<UISprite>().spriteName = Envirement.Instance.GetSkySprite(_game.area, isDay);
			}
		}
		else if(Envirement.Instance.isBackground == 1) {
			isDay = true;
			bg_day.SetActive(true);
			bg_day.GetComponent<UISprite>().spriteName = Envirement.Instance.GetSkySprite(_game.area, isDay);
		}
		else if(Envirement.Instance.isBackground == 2) {
			isDay = false;
			bg_night.SetActive(true);
			bg_night.GetComponent<UISprite>().spriteName = Envirement.Instance.GetSkySprite(_game.area, isDay);
		}
		else {
			// With int bounds Random.Range returns 0 to 99, and 50 of those are even, giving an
			// even chance of day or night.
			int r = Random.Range(0,100);
			if(r % 2 == 0) {
				isDay = true;
				bg_day.SetActive(true);
				bg_day.GetComponent<UISprite>().spriteName = Envirement.Instance.GetSkySprite(_game.area, isDay);
			}
			else {
				isDay = false;
				bg_night.SetActive(true);
				bg_night.GetComponent<UISprite>().spriteName = Envirement.Instance.GetSkySprite(_game.area, isDay);
			}
		}
	}

	/// <summary>
	/// Losing focus on Android or iPhone auto-pauses; Pause's own guards ignore it before the game
	/// starts or once it is over or already paused.
	/// </summary>
	void OnApplicationFocus(bool focus){
		if(!focus){
			if((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
				Pause();
		}
	}

	/// <summary>
	/// Intro timeline in seconds from Init: loading tweens start at 0.5, the panel hides and the
	/// character scales and fades in at 2.0, the start banner appears at 2.5, the start sound plays
	/// at 2.8, the mission gauge is initialised at 3.5, and the banner hides at 5.5.
	/// </summary>
	IEnumerator LoadEvent() {
		yield return new WaitForSeconds(.5f);
		TweenAlpha[] tas = panel_loading.GetComponentsInChildren<TweenAlpha>();
		TweenPosition[] tps = panel_loading.GetComponentsInChildren<TweenPosition>();
		for(int i = 0; i < tas.Length; i++) {
			tas[i].enabled = true;
		}
		for(int i = 0; i < tps.Length; i++) {
			tps[i].enabled = true;
		}
		yield return new WaitForSeconds(1.5f);
		panel_loading.SetActive(false);
		if(character != null) {
			character.SetActive(true);
			character.GetComponent<TweenScale>().ResetToBeginning();
			character.GetComponent<TweenScale>().PlayForward();
			character.GetComponent<TweenAlpha>().ResetToBeginning();
			character.GetComponent<TweenAlpha>().PlayForward();
		}
		yield return new WaitForSeconds(.5f);
		object_letsploat.SetActive(true);
		object_letsploat.GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(.3f);
		_game.PlaySFX(startClip,false,true);
		yield return new WaitForSeconds(.7f);
		mission.init(_game.GetMaxClear(),0);
		yield return new WaitForSeconds(2f);
		object_letsploat.SetActive(false);
		// A HelperHUD of 0 marks a first run. The first helper page shows, and the loop below
		// polls every frame until HelperClose2 sets it to 1, so StartGame waits for the player to
		// dismiss both pages.
		if(Envirement.Instance.playerInfo.HelperHUD == 0) {
			helperObject1.SetActive(true);
			helperObject2.SetActive(false);
		}
		while(Envirement.Instance.playerInfo.HelperHUD == 0) {
			yield return new WaitForEndOfFrame();
		}
		helperObject1.SetActive(false);
		helperObject2.SetActive(false);
		_game.StartGame();
	}

	/// <summary>
	/// All three gauges freeze while paused because their per-frame updates are skipped.
	/// </summary>
	void Update() {
		if(_game.isPause) return;
		mission.IsUpdate();
		air.IsUpdate();
		water.IsUpdate();
	}

	public void Pause() {
		// Does nothing before the game starts, while already paused, and once the balloon has died
		// or cleared.
		if(_game == null || ispause || !_game.isStart || balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon._state == BalloonController.BalloonState.STATE_CLEAR) return;
		_game.PlaySFX(SFXController.SFXTYPE.CLICK_OK,false,true);
		GameObject obj = Object.Instantiate(Resources.Load("Game/UI/Paused",typeof(GameObject))) as GameObject;
		obj.transform.parent = pause_parent.transform;
		obj.transform.localScale = Vector3.one;
		ispause = true;
		_game.PauseGame(true);
		itemSlot.SetPause(true);
		// Registers SetPlay through the panel's SetDestroyEvent; nothing in this class calls
		// SetPlay directly.
		obj.GetComponent<PauseController>().SetDestroyEvent(this.gameObject,"SetPlay");
		if(isCreateHelper)
			helper.enabled = false;
	}

	public void SetPlay() {
		ispause = false;
		itemSlot.SetPause(false);
		_game.PauseGame(false);
		if(isCreateHelper)
			helper.enabled = true;
	}

	/// <summary>
	/// Reinitialises both gauges from the GameController's current air and water values and clears
	/// the warning.
	/// </summary>
	public void Continue() {
		air.init(Envirement.Instance.playerInfo.maxAir, _game.air);
		water.init(Envirement.Instance.playerInfo.maxWater, _game.water);
		SetWarning(false);
	}

	public void SetResult() {
		GameObject obj = Object.Instantiate(Resources.Load("Game/UI/Result",typeof(GameObject))) as GameObject;
		obj.transform.parent = result_parent.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.GetComponent<ResultController>().Init();
	}

	public void SetGameOver() {
		// The gameover field doubles as a once-only guard: while it holds a panel, later calls
		// return without spawning another.
		if(gameover != null) return;
		GameObject obj = Object.Instantiate(Resources.Load("Game/UI/GameOver",typeof(GameObject))) as GameObject;
		obj.transform.parent = result_parent.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.GetComponent<GameOverController>().Init();

		gameover = obj;
	}

	public void SetWarning(bool b) {
		warning_obj.SetActive(b);
	}

	public void SetFlowerEffect(Vector3 v) {
		GameObject obj = Object.Instantiate(Resources.Load("Game/Effectes/get_flower_01",typeof(GameObject))) as GameObject;
		obj.transform.parent = effect_parent.transform;
		obj.transform.localScale = new Vector3(1,1,400);
		StartCoroutine(FlowerEffect(obj,v));
	}

	/// <summary>
	/// Flies the effect from the flower's world position to the mission gauge, then destroys it and
	/// calls mission.AddGage, so the gauge counts a flower only on arrival.
	/// </summary>
	IEnumerator FlowerEffect(GameObject effect, Vector3 v) {
		// Goes world to screen with the game camera, then screen to UI world space, and flattens z
		// so the effect sits on the HUD over the flower.
		Vector3 wts = Camera.main.WorldToScreenPoint(v);
		Vector3 stw = UICamera.mainCamera.ScreenToWorldPoint(wts);
		stw.z = 0;
		effect.transform.position = stw;
		Vector3 start = effect.transform.localPosition;
		Vector3 target = this.mission.transform.localPosition + this.mission.transform.parent.localPosition;
		// v1 and v2 lie 20% and 50% of the way to the target, each pushed sideways by its own
		// distance from start. For example, start (-100,0,0) and target (300,200,0) give v1
		// (-20,40,0); the perpendicular (-200,400,0) is normalised and scaled by about 89.4,
		// moving v1 to (-60,120,0).
		Vector3 v1 = start + (target - start) * .2f;
		Vector3 dot = Vector3.up;
		// Swapping the cross product's operands flips the perpendicular, so effects starting left
		// of centre bow the opposite way from those starting right.
		if(start.x < 0) {
			dot = Vector3.Cross(start - target, Vector3.forward);
		}
		else {
			dot = Vector3.Cross(Vector3.forward, start - target);
		}
		// If any component came out NaN, the perpendicular is recomputed against a slightly
		// shorter z axis.
		if(float.IsNaN(dot.x) || float.IsNaN(dot.y) || float.IsNaN(dot.z)){
			if(start.x < 0) {
				dot = Vector3.Cross(start - target, new Vector3(0,0,0.98f));
			}
			else {
				dot = Vector3.Cross(new Vector3(0,0,0.98f), start - target);		
			}
		}
		v1 += dot.normalized * Vector3.Distance(start,v1);
		Vector3 v2 = start + (target - start) * .5f;
		v2 += dot.normalized * Vector3.Distance(start, v2);
		float timer = 0;

		bool isMove = true;
		// Timer advances only while unpaused, at half speed, so the flight takes about two seconds
		// of play. During a pause the effect and its linked object are hidden rather than left
		// frozen on screen.
		while(isMove) {
			if(!_game.isPause) {
				effect.SetActive(true);
				if(effect.GetComponent<NcDetachObject>() != null)
					effect.GetComponent<NcDetachObject>().m_LinkGameObject.SetActive(true);
				effect.transform.localPosition = MathUtil.GetPointAtTime(start, v1, v2, target, timer);
				timer += Time.deltaTime * .5f;
			}
			else {
				if(effect.GetComponent<NcDetachObject>() != null)
					effect.GetComponent<NcDetachObject>().m_LinkGameObject.SetActive(false);
				effect.SetActive(false);
			}
			yield return new WaitForEndOfFrame();
			if(timer >= 1)
				isMove = false;
		}
		Destroy(effect);
		mission.AddGage();
	}

	/// <summary>
	/// s picks the sprites gtext_s and gicon_s. Text and icon are nested under a copy of the
	/// effects template, so the group rises 60 units while that copy's alpha tweens from 1 to 0
	/// over 3 seconds.
	/// </summary>
	public void ItemEffectSet(string s) {
		GameObject obj = Object.Instantiate(effects) as GameObject;
		obj.transform.parent = effects.transform.parent;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero ;
		obj.SetActive(true);

		GameObject text = Object.Instantiate(textEffect) as GameObject;
		text.transform.parent = obj.transform;
		text.transform.localScale = Vector3.one;
		text.transform.localPosition = new Vector3(0,0,0);
		text.GetComponent<UISprite>().spriteName = string.Format("gtext_{0}",s);
		text.SetActive(true);
		text.GetComponent<UISprite>().MakePixelPerfect();

		GameObject icon = Object.Instantiate(iconEffect) as GameObject;
		icon.transform.parent = text.transform;
		icon.transform.localScale = Vector3.one;
		icon.transform.localPosition = new Vector3(0,45,0);
		icon.GetComponent<UISprite>().spriteName = string.Format("gicon_{0}",s);
		icon.SetActive(true);
		icon.GetComponent<UISprite>().MakePixelPerfect();

		TweenPosition p = obj.GetComponent<TweenPosition>();
		TweenAlpha a = obj.GetComponent<TweenAlpha>();
		p.from = new Vector3(0,0,0);
		p.to = new Vector3(0,60,0);
		p.duration = 3;
		a.from = 1;
		a.to = 0;
		a.duration = 3;
		p.ResetToBeginning();
		p.PlayForward();
		a.ResetToBeginning();
		a.PlayForward();

		StartCoroutine(EffEnable(obj,text,icon));
	}

	/// <summary>
	/// After 3 seconds destroys all three objects; if the game is paused at that moment, it starts
	/// another 3-second wait and repeats until it lands on an unpaused check.
	/// </summary>
	IEnumerator EffEnable(GameObject eff,GameObject text,GameObject icon) {
		yield return new WaitForSeconds(3);
		if(!_game.isPause) {
			Destroy(eff);
			Destroy(text);
			Destroy(icon);
		}
		else {
			StartCoroutine(EffEnable(eff,text,icon));
		}
	}

	/// <summary>
	/// Runs once per HUD. The helper crosses from 1700 units past the canvas's right edge to the
	/// mirrored point on the left; for a 1280-wide canvas that is x 2340 to -2340. Start and end
	/// heights are picked independently within 40% of the canvas height above or below centre.
	/// </summary>
	public void CreateHelper() {
		if(isCreateHelper) return;
		isCreateHelper = true;
		UISprite c = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UISprite>();

		helper.gameObject.SetActive(true);
		helper.from = new Vector3(c.width * .5f + 1700, Random.Range(-c.height * .4f,c.height * .4f), 0);
		helper.to = new Vector3(-(c.width * .5f + 1700), Random.Range(-c.height * .4f,c.height * .4f), 0);
		helper.ResetToBeginning();
		helper.PlayForward();
	}

	#region UI Arrow
	public void ArrowDelete() {
		arrow.SetActive(false);
		arrow_r.SetActive(false);
	}
	
	/// <summary>
	/// isEnd hides the arrow and rearms it. Otherwise the first call fades the arrow in and later
	/// calls only re-aim it, so each drag begins from touchState 0.
	/// </summary>
	public void ArrowUISet(bool isEnd, Vector3 _mpos,Vector3 _target) {
		if(isEnd) {
			touchState = 0;
			EndArrow();
		}
		else if(touchState == 0) {
			touchState += 1;
			StartArrow(_mpos, _target);
		}
		else if(touchState == 1) {
			SetArrow(_mpos, _target);
		}
	}
	
	void StartArrow(Vector3 mpos, Vector3 target) {
		arrowPtc1.emissionRate = 10;
		arrow.GetComponent<TweenAlpha>().PlayForward();
		SetArrow(mpos, target);
	}
	
	/// <summary>
	/// Places the arrow at the touch point and arrowPoint on the balloon, both in UI space, then
	/// rotates the arrow about z to face the balloon.
	/// </summary>
	void SetArrow(Vector3 mpos, Vector3 target) {
		arrow.SetActive(true);
		mpos.z = 0;
		arrow.transform.position = UICamera.mainCamera.ScreenToWorldPoint(mpos);
		
		Vector3 temppos = Camera.main.WorldToScreenPoint(balloon.transform.position);
		Vector3 resultpos = UICamera.mainCamera.ScreenToWorldPoint(temppos);
		resultpos.z = 0;
		arrowPoint.transform.position = resultpos;
		
		// Vector3.Angle is unsigned (0 to 180), so the sign comes from the x offset. A balloon
		// directly to the right gives 90, negated to -90, which turns the up-pointing arrow
		// clockwise to face right.
		float angle = Vector3.Angle(Vector3.up, arrowPoint.transform.localPosition - arrow.transform.localPosition);
		if(((arrowPoint.transform.localPosition) - (arrow.transform.localPosition)).x > 0) {
			angle*=-1;
		}
		arrow.transform.localEulerAngles = new Vector3(0,0, angle);
	}
	
	void EndArrow() {
		arrowPtc1.emissionRate = 0;
		arrow.GetComponent<TweenAlpha>().PlayReverse();
	}
	
	/// <summary>
	/// Same state machine as ArrowUISet but with its own counter, so the two arrows can be in
	/// different phases.
	/// </summary>
	public void ArrowRUISet(bool isEnd, Vector3 _mpos,Vector3 _target) {
		if(isEnd) {
			touchState2 = 0;
			EndArrowR();
		}
		else if(touchState2 == 0) {
			touchState2 += 1;
			StartArrowR(_mpos, _target);
		}
		else if(touchState2 == 1) {
			SetArrowR(_mpos, _target);
		}
	}

	void StartArrowR(Vector3 mpos, Vector3 target) {
		arrowPtc2.emissionRate = 10;
		arrow_r.GetComponent<TweenAlpha>().PlayForward();
		SetArrowR(mpos, target);
	}

	void SetArrowR(Vector3 mpos, Vector3 target) {
		arrow_r.SetActive(true);
		mpos.z = 0;
		arrow_r.transform.position = UICamera.mainCamera.ScreenToWorldPoint(mpos);
		Vector3 temppos = Camera.main.WorldToScreenPoint(balloon.transform.position);
		Vector3 resultpos = UICamera.mainCamera.ScreenToWorldPoint(temppos);
		resultpos.z = 0;
		arrowPoint.transform.position = resultpos;
		
		float angle = Vector3.Angle(Vector3.up, arrowPoint.transform.localPosition - arrow_r.transform.localPosition);
		if(((arrowPoint.transform.localPosition) - (arrow_r.transform.localPosition)).x > 0) {
			angle*=-1;
		}
		// With the 180 degree y flip the z rotation appears reversed, so the angle is negated to
		// keep this arrow facing the balloon.
		arrow_r.transform.localEulerAngles = new Vector3(0,180, - angle);
	}

	void EndArrowR() {
		arrowPtc2.emissionRate = 0;
		arrow_r.GetComponent<TweenAlpha>().PlayReverse();
	}
	#endregion

	public void SetTime(string m, string s, string ms) {
		label_time_m.text = m;
		label_time_s.text = s;
		label_time_ms.text = ms;
	}

	public void AddGem(int n) {
		GetComponent<GemController>().AddGem(n);
	}

	public void SetItemDelay(GameObject obj) {
		itemSlot.DeleteItem(obj);
	}

	/// <summary>
	/// First of the two tutorial pages; closing it opens the second.
	/// </summary>
	public void HelperClose1() {
		this.helperObject1.SetActive(false);
		this.helperObject2.SetActive(true);
	}

	/// <summary>
	/// Setting HelperHUD to 1 ends the wait loop in LoadEvent, which then hides both pages and
	/// starts the game.
	/// </summary>
	public void HelperClose2() {
		this.helperObject2.SetActive(false);
		Envirement.Instance.playerInfo.HelperHUD = 1;
	}

	/// <summary>
	/// true shows the shared indicator, creating it on first use, and passes sec to
	/// IndicatorController.Init; false closes it and does nothing if it was never created.
	/// </summary>
	public void SetIndicator(bool b,float sec) {
		if(b) {
			if(indicator == null) {
				indicator = GameObject.Instantiate(Resources.Load("Game/UI/Indicator", typeof(GameObject))) as GameObject;
				indicator.transform.parent = popup_parent.transform;
				indicator.transform.position = Vector3.zero;
				indicator.transform.localScale = Vector3.one;
			}
			indicator.GetComponent<IndicatorController>().Init(true,sec);
		}
		else {
			if(indicator != null)
				indicator.GetComponent<IndicatorController>().Close();
		}
	}
}
