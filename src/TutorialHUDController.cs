/*
 * Runs the tutorial HUD for the TutorialController found by the GameController tag. Init must run
 * first: it sets up the gem, heart, air and water displays, hides the balloon and starts
 * LoadEvent. LoadEvent is a timed intro that fades out the loading screen, reveals the balloon,
 * shows the start banner, fills in the mission and then calls StartGame. After that the controller
 * calls in for pause, results, game over, flower and item effects, drag arrows and the timer
 * labels. Update refreshes the mission and gauges unless the game is paused, and the effect
 * coroutines hold or retry during a pause instead of finishing.
 */
using UnityEngine;
using System.Collections;

public class TutorialHUDController : MonoBehaviour
{
    TutorialController _game;

    TutorialBalloonController balloon;

    public GameObject gameover;
    public GameObject pause;
    public GameObject effect_parent;
    public GameObject result_parent;
    public GameObject pause_parent;
    ItemSlotController itemSlot;
    [SerializeField]
    private GameObject object_letsploat;
    public GameObject object_loading;
    public GameObject object_loading2;

    GameObject character;

    public GameObject effects;
    public GameObject textEffect;
    public GameObject iconEffect;
    public GameObject HUDObject;

    public MissionRound mission;
    public AirWaterController air;
    public AirWaterController water;
    public UILabel label_time_m;
    public UILabel label_time_s;
    public UILabel label_time_ms;

    public GameObject warning_obj;

    /// <summary>
    /// Drag state for arrow and arrow_r: 0 means the arrow has not been started for the current
    /// drag, 1 means it follows the pointer.
    /// </summary>
    int touchState;
    int touchState2;

    public GameObject arrow;
    public GameObject arrow_r;

    public ParticleSystem arrowPtc1;
    public ParticleSystem arrowPtc2;

    public GameObject arrowPoint;

    [SerializeField]
    AudioClip startClip;

    [SerializeField]
    TweenPosition helper;
    bool isCreateHelper;

    float dt;

    /// <summary>
    /// The balloon body's isKinematic value from before Pause froze it, restored by PauseClose.
    /// </summary>
    bool prevKinematic;

    public void Init()
    {
        _game = GameObject.FindGameObjectWithTag("GameController").GetComponent<TutorialController>();
        balloon = _game.balloon;

        GetComponent<GemController>().Init();
        GetComponent<HeartController>().Init();
        // The air gauge starts with a maximum of 60, while the water gauge uses the player's
        // maxWater.
        air.init(60, _game.air);
        water.init(Envirement.Instance.playerInfo.maxWater, _game.water);

        character = GameObject.FindGameObjectWithTag("balloon");
        Vector3 worldPos = Camera.main.WorldToScreenPoint(character.transform.position);
        Vector3 loc = UICamera.mainCamera.ScreenToWorldPoint(worldPos);
        loc.z = 0;
        // The balloon stays hidden until LoadEvent brings it back with its scale and alpha tweens.
        character.SetActive(false);

        arrow.SetActive(false);
        arrow_r.SetActive(false);

        StartCoroutine("LoadEvent");
        warning_obj.SetActive(false);
    }

    /// <summary>
    /// The waits add up to 0.5 + 1.5 + 0.5 + 0.3 + 0.7 + 2.0 = 5.5 s, so StartGame runs about five
    /// and a half seconds after Init.
    /// </summary>
    IEnumerator LoadEvent()
    {
        yield return new WaitForSeconds(0.5f);

        TweenAlpha[] tas = object_loading.GetComponentsInChildren<TweenAlpha>();
        TweenPosition[] tps = object_loading.GetComponentsInChildren<TweenPosition>();

        for(int i = 0; i < tas.Length; ++i )
        {
            tas[i].enabled = true;
        }

        for(int i = 0; i < tps.Length; ++i )
        {
            tps[i].enabled = true;
        }

        yield return new WaitForSeconds(1.5f );

        object_loading.SetActive(false);

        if (character != null)
        {
            character.SetActive(true);

            TweenScale localScale = character.GetComponent<TweenScale>();
            localScale.ResetToBeginning();
            localScale.PlayForward();

            TweenAlpha localAlpha = character.GetComponent<TweenAlpha>();
            localAlpha.ResetToBeginning();
            localAlpha.PlayForward();
        }

        yield return new WaitForSeconds(0.5f);

        object_letsploat.SetActive(true);
        TweenAlpha ob_lets = object_letsploat.GetComponent<TweenAlpha>();
        ob_lets.PlayForward();

        yield return new WaitForSeconds(0.3f);

        _game.PlaySFX(startClip, false, true);

        yield return new WaitForSeconds(0.7f);

        mission.init(_game.GetMaxClear(), 0);

        yield return new WaitForSeconds(2.0f);

        object_letsploat.SetActive(false);
        _game.StartGame();
    }

    // Update is called once per frame
    void Update()
    {
        // While paused, the mission and both gauges keep their last shown values.
        if (_game.isPause == true)
        {
            return;
        }

        mission.IsUpdate();

        air.IsUpdate();
        water.IsUpdate();
    }

    public void Pause()
    {
        // Pause does nothing before the game starts. Making the body kinematic freezes the balloon
        // against physics, and the previous value is saved first so PauseClose can put it back.
        if (_game.isStart == true)
        {
            pause.SetActive(true);
            _game.isPause = true;

            prevKinematic = balloon.body.isKinematic;
            balloon.body.isKinematic = true;
        }
    }
    public void PauseClose()
    {
        pause.SetActive(false);
        _game.isPause = false;

        balloon.body.isKinematic = prevKinematic;
    }
    public void SetPlay()
    {
        _game.PauseGame(false);

        if (isCreateHelper)
        {
            helper.enabled = true;
        }
    }
    public void Continue()
    {
        air.init(Envirement.Instance.playerInfo.maxAir, _game.air);
        water.init(Envirement.Instance.playerInfo.maxWater, _game.water);
        SetWarning(false);
    }

    public void SetResult()
    {
        GameObject result = Instantiate(Resources.Load("Game/UI/Result", typeof(GameObject)) as GameObject) as GameObject;
        result.transform.parent = result_parent.transform;
        result.transform.localPosition = Vector3.zero;
        result.transform.localScale = Vector3.one;
        result.GetComponent<ResultController>().Init();
    }

    public void SetGameOver()
    {
        // gameover also acts as a guard: once a game-over screen exists, or an object is assigned
        // in the inspector, later calls return at once.
        if (gameover != null)
            return;

        GameObject game = Instantiate(Resources.Load("Game/UI/GameOver", typeof(GameObject)) as GameObject) as GameObject;
        game.transform.parent = result_parent.transform;
        game.transform.localPosition = Vector3.zero;
        game.transform.localScale = Vector3.one;
        game.GetComponent<GameOverController>().Init();
        gameover = game;
    }

    public void SetWarning(bool b)
    {
        warning_obj.SetActive(b);
    }

    public void SetFlowerEffect(Vector3 v)
    {
        GameObject effect = GameObject.Instantiate(Resources.Load("Game/Effectes/get_flower_01", typeof(GameObject)) as GameObject) as GameObject;
        effect.transform.parent = effect_parent.transform;
        effect.transform.localScale = new Vector3(1,1,400);

        StartCoroutine(FlowerEffect(effect, v));

    }

    IEnumerator FlowerEffect(GameObject effect, Vector3 v )
    {
        // The flower's world position goes through the main camera to screen space, then through
        // the UI camera back to world, with z cleared so the effect sits on the UI plane.
        Vector3 wts = Camera.main.WorldToScreenPoint(v);
        Vector3 stw = UICamera.mainCamera.ScreenToWorldPoint(wts);
        stw.z = 0.0f;

        #region

        effect.transform.position = stw;

        Vector3 start = effect.transform.localPosition;
        // Adds the mission's local position to its parent's to get the gauge's position one level
        // up.
        Vector3 target = mission.transform.localPosition + mission.transform.parent.localPosition;

        // The control points sit 20% and 50% of the way along the line and are pushed sideways by
        // their distance from start. For example, start (-100,0,0) and target (100,200,0) give dot
        // (-200,200,0), so v1 moves from (-60,40,0) to (-100,80,0).
        Vector3 v1 = start + (target-start) * 0.2f;

        Vector3 dot = Vector3.up;
        // The sign of start.x flips the cross-product order, so the path bows to the opposite side
        // depending on where the flower appears.
        if (start.x < 0f)
        {
            dot = Vector3.Cross(start - target, Vector3.forward);
        }
        else
        {
            dot = Vector3.Cross(Vector3.forward, start - target);
        }

        if (float.IsNaN(dot.x) || float.IsNaN(dot.y) || float.IsNaN(dot.z))
        {
            if (start.x < 0f)
            {
                dot = Vector3.Cross(start - target, new Vector3(0, 0, 0.98f));
            }
            else
            {
                dot = Vector3.Cross(new Vector3(0, 0, 0.98f), start - target);
            }
        }

        v1 += dot.normalized * Vector3.Distance(start, v1);

        Vector3 v2 = start + (target - start) * 0.5f;
        v2 += dot.normalized * Vector3.Distance(start, v2);

        float timer = 0.0f;
        bool isMove = true;

        while (isMove)
        {
            if( _game.isPause == false )
            {
                effect.transform.localPosition = MathUtil.GetPointAtTime(start, v1, v2, target, timer);
                // Time advances at half speed, so an unpaused flight takes about two seconds.
                // While paused, the position and timer hold, but the loop keeps yielding every
                // frame.
                timer += Time.deltaTime * 0.5f;
            }
            yield return new WaitForEndOfFrame();

            if(timer >= 1.0f )
            {
                isMove = false;
            }
        }

        // The gauge is added to only after the effect reaches the target and is removed.
        GameObject.Destroy(effect);

        #endregion
        mission.AddGage();
    }

    /// <summary>
    /// Builds a floating banner from clones. A copy of effects holds the text sprite gtext_ plus s,
    /// which in turn holds the icon gicon_ plus s, 45 units above it. The copy rises 60 units and
    /// fades from 1 to 0 over 3 s.
    /// </summary>
    public void ItemEffectSet(string s)
    {
        GameObject effs = (GameObject)Instantiate(effects);
        effs.transform.parent = effects.transform.parent;
        effs.transform.localScale = Vector3.one;
        effs.transform.localPosition = Vector3.zero;
        effs.SetActive(true);

        GameObject texts = Instantiate(textEffect);
        texts.transform.parent = effs.transform;
        texts.transform.localScale = Vector3.one;
        texts.transform.localPosition = new Vector3(0, 0, 0);
        texts.GetComponent<UISprite>().spriteName = "gtext_" + s;
        texts.SetActive(true);
        texts.GetComponent<UISprite>().MakePixelPerfect();

        GameObject icons = Instantiate(iconEffect);
        icons.transform.parent = texts.transform;
        icons.transform.localScale = Vector3.one;
        icons.transform.localPosition = new Vector3(0, 45, 0);
        icons.GetComponent<UISprite>().spriteName = "gicon_" + s;
        icons.SetActive(true);
        icons.GetComponent<UISprite>().MakePixelPerfect();

        TweenPosition tp = effs.GetComponent<TweenPosition>();
        TweenAlpha ta = effs.GetComponent<TweenAlpha>();
        tp.from = new Vector3(0, 00, 0);
        tp.to = new Vector3(0, 60, 0);
        tp.duration = 3f;
        ta.from = 1;
        ta.to = 0;
        ta.duration = 3f;
        tp.ResetToBeginning();
        tp.PlayForward();
        ta.ResetToBeginning();
        ta.PlayForward();

        StartCoroutine(EffEnable(effs, texts, icons));
    }

    IEnumerator EffEnable(GameObject eff, GameObject text, GameObject icon)
    {
        yield return new WaitForSeconds(3f);

        // If the game is paused at the 3 s mark, a new coroutine waits another 3 s, so the clones
        // are removed at the first multiple of 3 s that falls outside a pause.
        if (_game.isPause == false)
        {
            GameObject.Destroy(eff);

            GameObject.Destroy(text);


            GameObject.Destroy(icon);
        }
        else
        {
            StartCoroutine(EffEnable(eff, text, icon));
        }

    }

    /// <summary>
    /// Expected to be called on every drag update. The first call with isEnd false fades the arrow
    /// in, later calls only move it, and isEnd true fades it out and resets touchState for the next
    /// drag.
    /// </summary>
    public void ArrowUISet(bool isEnd, Vector3 _mpos, Vector3 _target)
    {
        if (isEnd == true)
        {
            touchState = 0;
            EndArrow();
        }
        else if (touchState == 0)
        {
            touchState++;
            StartArrow(_mpos, _target);
        }
        else if (touchState == 1)
        {
            SetArrow(_mpos, _target);
        }
    }

    void StartArrow(Vector3 mpos, Vector3 target)
    {
        arrowPtc1.emissionRate = 10;
        arrow.GetComponent<TweenAlpha>().PlayForward();
        SetArrow(mpos, target);
    }

    void SetArrow(Vector3 mpos, Vector3 target)
    {
        arrow.SetActive(true);
        mpos.z = 0.0f;
        arrow.transform.position = UICamera.mainCamera.ScreenToWorldPoint(mpos);

        Vector3 worldPos = Camera.main.WorldToScreenPoint(balloon.transform.position);
        Vector3 loc = UICamera.mainCamera.ScreenToWorldPoint(worldPos);
        loc.z = 0;

        arrowPoint.transform.position = loc;

        // Vector3.Angle has no sign (0 to 180), so it is negated when the balloon is to the right.
        // For a balloon directly to the right, 90 becomes -90, which turns the arrow's up axis to
        // face right.
        float angle = Vector3.Angle(Vector3.up, arrowPoint.transform.localPosition - arrow.transform.localPosition);
        if ((arrowPoint.transform.localPosition - arrow.transform.localPosition).x > 0)
            angle = -angle;
        arrow.transform.localEulerAngles = new Vector3(0, 0, angle);
    }

    void EndArrow()
    {
        arrowPtc1.emissionRate = 0;
        arrow.GetComponent<TweenAlpha>().PlayReverse();
    }

    public void ArrowRUISet(bool isEnd, Vector3 _mpos, Vector3 _target)
    {
        if (isEnd == true)
        {
            touchState2 = 0;
            EndArrowR();
        }
        else if (touchState2 == 0)
        {
            touchState2++;
            StartArrowR(_mpos, _target);
        }
        else if (touchState2 == 1)
        {
            SetArrowR(_mpos, _target);
        }
    }

    void StartArrowR(Vector3 mpos, Vector3 target)
    {
        arrowPtc2.emissionRate = 10;
        arrow_r.GetComponent<TweenAlpha>().PlayForward();
        SetArrowR(mpos, target);
    }

    void SetArrowR(Vector3 mpos, Vector3 target)
    {
        arrow_r.SetActive(true);
        mpos.z = 0.0f;
        arrow_r.transform.position = UICamera.mainCamera.ScreenToWorldPoint(mpos);

        Vector3 worldPos = Camera.main.WorldToScreenPoint(balloon.transform.position);
        Vector3 loc = UICamera.mainCamera.ScreenToWorldPoint(worldPos);
        loc.z = 0;

        arrowPoint.transform.position = loc;

        float angle = Vector3.Angle(Vector3.up, arrowPoint.transform.localPosition - arrow_r.transform.localPosition);
        if ((arrowPoint.transform.localPosition - arrow_r.transform.localPosition).x > 0)
            angle = -angle;
        // The 180° turn about y mirrors the arrow along x, so the z angle is negated to keep it
        // aimed at the balloon.
        arrow_r.transform.localEulerAngles = new Vector3(0, 180, -angle);

    }

    void EndArrowR()
    {
        arrowPtc2.emissionRate = 0;
        arrow_r.GetComponent<TweenAlpha>().PlayReverse();
    }

    public void SetTime(string m, string s, string ms)
    {
        label_time_m.text = m;
        label_time_s.text = s;
        label_time_ms.text = ms;
    }

    public void AddGem(int n)
    {
        GetComponent<GemController>().AddGem(n);
    }

    public void SetItemDelay(GameObject obj)
    {
    }
}
