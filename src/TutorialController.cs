/*
 * Runs a guided tutorial level for a balloon game. Awake and Start set the camera distance from
 * the canvas aspect, start background music and initialize the balloon, HUD and tagged objects.
 * Update then drives a looping flower sound, the play clock and a draining air meter, and it polls
 * tStep to move the tutorial on. The tutorial is a chain of numbered step methods: each step that
 * shows text names the next one through textediter.SetEvent, while the waiting steps are advanced
 * from Update by trigger colliders, a low air value, a four-second timer or a cleared flower.
 * FixedUpdate turns touches into balloon force only while notMove is false, and StartGame must run
 * first because it sets isStart and opens the first step.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialController : MonoBehaviour
{
    public enum TutorialStep
    {
        STEP1 = 0,
        STEP2,
        STEP3,
        STEP4,
        STEP5,
        STEP6,
        STEP7,
        STEP8,
        STEP9
    }
    TutorialStep step;

    public TutorialBalloonController balloon;
    public TutorialHUDController hud;
    [SerializeField] private SFXController sfx;

    /// <summary>
    /// Filled once in Awake by the "flower" tag, so flowers created later are not tracked. Update,
    /// SprinkleWater and GetClearNum read TutorialFlowerObject from every entry without a null
    /// check, so each tagged object needs that component.
    /// </summary>
    private GameObject[] flowers;
    /// <summary>
    /// Reused as a scratch array: Start fills it with "Object"-tagged items, and PauseGame refills
    /// it on each call with "Object" items and then "ForceArea" items.
    /// </summary>
    private GameObject[] objects;

    [SerializeField]
    private AudioSource bgm;
    [SerializeField]
    private AudioClip clipEff;
    [SerializeField]
    private AudioClip sona_sfx;

    public bool isStart = false;        //게임시작 버튼 눌렀을시 true
    public bool isPause = false;        //일시정지 true
    private bool isTimeStop = false;    //시간이 정지됬을시 true
    private bool isGameOver = false;    //컨티뉴창 시간흐르는동안 다른 gameover 사운드 방지
    private bool isBalloonMove = false; //풍선 이동여부
    /// <summary>
    /// Records whether the looping sona_sfx has been started, so Update calls PlaySFX or StopSFX
    /// only when the state changes rather than every frame.
    /// </summary>
    private bool isSona = false;

    /// <summary>
    /// Goes up by exactly 1 for each successful GetAir call, whatever amount n was added.
    /// </summary>
    public int getAir;           //획득한 공기
    /// <summary>
    /// Starts at 15 in Start. GetAir clamps it to the player's maxAir, and Update drains one unit
    /// per accumulated second of airTimer. The timed drain stops at 1, so the game-over branch at
    /// zero needs air lowered another way, for example GetAir with a negative n or a write to this
    /// public field.
    /// </summary>
    public int air;              //부력
    public int water;            //인벤토리 내 물 개수
    public int totalwater;       //획득한 총 물개수

    /// <summary>
    /// Accumulates scaled time at a rate set by the balloon's state; each time it passes 1, one
    /// unit of air is drained and 1 is subtracted, so the fractional remainder carries over to the
    /// next frame.
    /// </summary>
    private float airTimer;      //n초마다 부력 소모
    private Vector3 deathVec = Vector3.zero;

    /// <summary>
    /// Grows only while isStart and playTutorial are both true, the game is not paused and the
    /// balloon is neither dead nor cleared; Update formats it into minutes, seconds and hundredths
    /// for the HUD.
    /// </summary>
    public float PlayTime;

    //튜토리얼 추가
    public GameObject[] EventObjects;
    /// <summary>
    /// Indices 0 to 4 are read by Update: 0 at steps 3 and 11, 1 at step 5, 2 at step 7, 3 at step
    /// 9 and 4 at step 15. Each entry needs a TriggerCheck component, whose isTrigger flag moves
    /// the tutorial to the next step.
    /// </summary>
    public BoxCollider2D[] boxColliderList;
    public TutorialTextEditer textediter;
    /// <summary>
    /// While true, FixedUpdate skips all touch handling. Text steps set it to true and action steps
    /// set it back to false.
    /// </summary>
    public bool notMove = true;
    /// <summary>
    /// Together with isStart, this gates the play clock and the air drain in Update. It is first
    /// set to true at step 13, so the movement lessons before that step cost no air.
    /// </summary>
    public bool playTutorial = false;
    /// <summary>
    /// Counts seconds only while tStep is 18, and is reset to 0 when it passes 4 and step 19
    /// starts.
    /// </summary>
    float timer = 0.0f;
    /// <summary>
    /// Holds the touch count from the previous TouchEvent call, so the release branch runs once, on
    /// the frame the count falls to zero, and not on every frame with no touches.
    /// </summary>
    int tnum = 0;
    /// <summary>
    /// Integer progress marker. Each TutorialStepN method from 1 to 21 sets it to N. Update polls
    /// only the values 3, 5, 7, 9, 11, 13, 15, 18 and 20; the other steps move on through
    /// textediter.SetEvent.
    /// </summary>
    public int tStep = 0;

    private void Awake()
    {
        flowers = GameObject.FindGameObjectsWithTag("flower");
        // Creates an empty object at the origin tagged "Effects". Unity throws if the tag is not
        // defined in the project's tag list.
        GameObject effects = new GameObject("Effects");
        effects.transform.position = Vector3.zero;
        effects.tag = "Effects";

        // The float casts avoid integer division: a 1280 by 800 sprite gives 1.6 here rather than
        // 1.
        float Aspects = (float)GameObject.FindGameObjectWithTag("Canvas").GetComponent<UISprite>().width / (float)GameObject.FindGameObjectWithTag("Canvas").GetComponent<UISprite>().height;

        // The aspect is truncated after multiplying by 10. For example, 1280/800 = 1.6 gives 16
        // and takes this branch, 4:3 = 1.333 gives 13 and takes the next branch, and 16:9 = 1.777
        // gives 17 and falls through to the final else.
        if ((int)(Aspects * 10) == 16)
        {
            Camera.main.transform.localPosition = new Vector3(0, 0, -9.8f);
        }
        else if ((int)(Aspects * 10) == 13)
        {
            Camera.main.transform.localPosition = new Vector3(0, 0, -11.8f);
        }
        else
        { 

            Camera.main.transform.localPosition = new Vector3(0, 0, -9f);
        }
    }

    private void Start()
    {
        isStart = false;
        isGameOver = false;

        // Air, water and the drain timer are reset here, so each load of the scene starts from the
        // same meter values.
        air = 15;
        water = 0;
        airTimer = 0;

        // The "as AudioClip" cast yields null if the resource is missing or is not an AudioClip,
        // and bgm would then play no clip.
        bgm.clip = Resources.Load("Sounds/BGM/main_atlemusic - happy swing", typeof(AudioClip)) as AudioClip;
        bgm.loop = true;
        bgm.Play();

        // The balloon and HUD are initialized before the tagged objects below, and before any
        // tutorial step runs.
        balloon.Init();
        hud.Init();

        objects = null;
        // Only "Object"-tagged items that carry an ObjectController are initialized; other items
        // with that tag are skipped.
        objects = GameObject.FindGameObjectsWithTag("Object");
        for (int i = 0; i < objects.Length; i++)
        {
            ObjectController obj = objects[i].GetComponent<ObjectController>();
            if (obj != null)
            {
                obj.Init();
            }
        }

        // The scene opens frozen: touch input is blocked, the kinematic body ignores gravity and
        // the text box stays hidden until StartGame calls TutorialStep1.
        notMove = true;
        playTutorial = false;
        balloon.GetComponent<Rigidbody2D>().isKinematic = true;
        textediter.textbox.SetActive(false);
        // EventObjects[1] stays hidden until step 15 swaps it in for EventObjects[0].
        EventObjects[1].SetActive(false);
    }

    private void Update()
    {
        // The frame-rate target is set again on every frame rather than once.
        Application.targetFrameRate = 60;
        // Escape opens the pause only after the game has started and while it is not already
        // paused.
        if (Input.GetKeyDown(KeyCode.Escape) && isStart && !isPause)
        {
            hud.Pause();
        }

        // Finds whether any uncleared flower has its sound trigger active; the loop stops at the
        // first match. This runs before the pause check, so the sound state is also updated while
        // paused.
        bool isNero = false;
        TutorialFlowerObject flowertemp = null;
        for (int i = 0; i < flowers.Length; i++)
        {
            flowertemp = flowers[i].GetComponent<TutorialFlowerObject>();
            if (flowertemp.sound_trigger.isTrigger && !flowertemp.isClear) { isNero = true; break; }
        }
        // A dead or cleared balloon takes priority and always silences the loop. Otherwise the
        // loop starts when a flower trigger is active and stops when none is.
        if (balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon._state == BalloonController.BalloonState.STATE_CLEAR)
        {
            if (isSona) { isSona = false; StopSFX(sona_sfx); }
        }
        else if (isNero)
        {
            if (!isSona) { isSona = true; PlaySFX(sona_sfx, true); }
        }
        else
        {
            if (isSona) { isSona = false; StopSFX(sona_sfx); }
        }

        // Music follows Envirement.Instance.isBGM on every frame, and this also runs while paused.
        if (bgm != null)
        {
            if (Envirement.Instance.isBGM && !bgm.isPlaying) { bgm.Play(); }
            if (!Envirement.Instance.isBGM && bgm.isPlaying) { bgm.Stop(); }
        }

        // Everything below, including the air drain and the polling of tutorial steps, is skipped
        // while paused.
        if (isPause) { return; }

        if (isStart && playTutorial)
        {
            if (balloon._state != BalloonController.BalloonState.STATE_DEATH && balloon._state != BalloonController.BalloonState.STATE_CLEAR)
            {
                PlayTime += Time.deltaTime;
            }

            // Worked example: PlayTime 83.456 gives minute 1, seconds 23 and fraction 45, because
            // 8345.6 % 100 = 45.6 and its floor is 45. These are formatted as "01", "23" and "45".
            int minute = Mathf.FloorToInt(PlayTime / 60);       // Minute
            int seconds = Mathf.FloorToInt(PlayTime % 60);      // Seconds
            int fraction = Mathf.FloorToInt(PlayTime * 100 % 100);  // Fraction of a second

            hud.SetTime(string.Format("{0:00}", minute), string.Format("{0:00}", seconds), string.Format("{0:00}", fraction));

            // No air is drained while the balloon is frozen, cleared, dead or immortal.
            if (balloon._state != BalloonController.BalloonState.STATE_FROZEN && balloon._state != BalloonController.BalloonState.STATE_CLEAR &&
                balloon._state != BalloonController.BalloonState.STATE_DEATH && balloon._state != BalloonController.BalloonState.STATE_IMMORTAL)
            {
                // The branches are checked in order, so movement wins over damage. The rates are
                // twice real time while moving, five times while damaged and real time while idle
                // or holding. At 60 fps, moving drains about 2 air per second and damage about 5.
                if (isBalloonMove)
                {
                    airTimer += Time.deltaTime * 2;
                }
                else if (balloon._state == BalloonController.BalloonState.STATE_DAMAGE)
                {
                    airTimer += Time.deltaTime * 5;
                }
                else if (balloon._state == BalloonController.BalloonState.STATE_IDLE)
                {
                    airTimer += Time.deltaTime;
                }
                else if (balloon._state == BalloonController.BalloonState.STATE_HOLD)
                {
                    airTimer += Time.deltaTime;
                }

                // The warning band covers air values from 1 to 9, so a start of 15 drained at the
                // idle rate reaches it after about 6 seconds.
                if (air > 0 && air < 10)
                {
                    balloon.SetAlert(true);
                    hud.SetWarning(true);
                }
                else if (air <= 0 && !isGameOver)
                {
                    isGameOver = true;

                    balloon.SetDeath(deathVec);
                    hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
                    hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);

                    // GameOver waits 5 seconds before it pauses the game and shows the HUD
                    // game-over screen.
                    StartCoroutine("GameOver");
                    return;
                }
                else
                {

                    if (balloon._state != BalloonController.BalloonState.STATE_DEATH)
                    {
                        balloon.SetAlert(false);
                        hud.SetWarning(false);
                    }
                }

                // Only one unit is taken per frame, which keeps pace because the per-frame
                // increments are far below 1 at normal frame rates.
                if (airTimer > 1)
                {
                    airTimer--;

                    // Air is never drained below 1 here; the HUD counter and the balloon are
                    // updated with each unit that is taken.
                    if (air > 1)
                    {
                        air--;
                        hud.air.AddCount(-1);
                        balloon.ConsumeAir();
                    }
                }
            }
        }
        // Step polling runs whether or not isStart or playTutorial is set; only the pause check
        // above stops it. Each watched step moves on once when its condition holds, because the
        // step it calls changes tStep.
        if (tStep == 3)
        {
            if (boxColliderList[0].GetComponent<TriggerCheck>().isTrigger)
                TutorialStep4();
        }
        else if (tStep == 5)
        {
            if (boxColliderList[1].GetComponent<TriggerCheck>().isTrigger)
                TutorialStep6();
        }
        else if (tStep == 7)
        {
            if (boxColliderList[2].GetComponent<TriggerCheck>().isTrigger)
                TutorialStep8();
        }
        else if (tStep == 9)
        {
            if (boxColliderList[3].GetComponent<TriggerCheck>().isTrigger)
                TutorialStep10();
        }
        else if (tStep == 11)
        {
            // Step 11 reuses the first trigger box, the same one that step 3 waited on.
            if (boxColliderList[0].GetComponent<TriggerCheck>().isTrigger)
                TutorialStep12();
        }
        else if (tStep == 13)
        {
            // Air is 15 when step 13 begins unless some was picked up, so reaching 5 takes about
            // 10 seconds idle or 5 while moving.
            if (air <= 5)
                TutorialStep14();
        }
        else if (tStep == 15)
        {
            if (boxColliderList[4].GetComponent<TriggerCheck>().isTrigger)
                TutorialStep16();
        }
        else if (tStep == 18)
        {
            // Step 18 has no click event, so this 4-second count is the only thing that moves it
            // to step 19.
            timer += Time.deltaTime;
            if (timer > 4)
            {
                timer = 0;
                TutorialStep19();
            }
        }
        else if (tStep == 20)
        {
            // Waits for exactly one cleared flower, as counted by GetClearNum.
            if (GetClearNum() == 1)
                TutorialStep21();
        }
    }

    private void FixedUpdate()
    {
        // Touches are ignored while paused or while a text step sets notMove. Because this runs at
        // the physics rate, force is applied once per physics step.
        if (isPause || notMove)
        {
            return;
        }

        TouchEvent();
    }

    void TouchEvent()
    {
        // With one finger, the touch is first tested against the UI layer so that taps on buttons
        // do not push the balloon.
        if (Input.touchCount == 1)
        {
            Touch touch1 = Input.GetTouch(0);
            bool isUIObject = false;

            // Casts a 3D ray through the touch point from UICamera.mainCamera, and any hit on the
            // "UI" layer marks the touch as a UI touch.
            Ray ray = UICamera.mainCamera.ScreenPointToRay(touch1.position);
            RaycastHit[] hits = Physics.RaycastAll(ray);
            for (int i = 0; i < hits.Length; i++)
            {
                if (LayerMask.NameToLayer("UI") == hits[i].collider.gameObject.layer)
                {
                    isUIObject = true;
                }
            }

            if (!isUIObject)
            {
                isBalloonMove = true;
                // The force is taken from Input.mousePosition, not from touch1.position.
                balloon.AddForce(Input.mousePosition);

                // Steps 5, 7, 9 and 11 are the direction lessons, which show textediter's own
                // arrows, so the HUD drag arrows are not drawn then. Elsewhere, the calls with
                // true and zero vectors are what clears these arrows.
                if (tStep != 5 && tStep != 7 && tStep != 9 && tStep != 11)
                {
                    hud.ArrowUISet(false, touch1.position, balloon.transform.position);
                    // With a single touch, the second arrow is cleared.
                    hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
                }
            }
        }
        else if (Input.touchCount >= 2)
        {
            Touch touch1 = Input.GetTouch(0);
            Touch touch2 = Input.GetTouch(1);
            bool isUIObject = false;

            Ray ray = UICamera.mainCamera.ScreenPointToRay(touch1.position);
            RaycastHit[] hits = Physics.RaycastAll(ray);
            for (int i = 0; i < hits.Length; i++)
            {
                if (LayerMask.NameToLayer("UI") == hits[i].collider.gameObject.layer)
                {
                    isUIObject = true;
                }
            }

            if (!isUIObject)
            {
                isBalloonMove = true;
                balloon.AddForce(Input.mousePosition);

                if (tStep != 5 && tStep != 7 && tStep != 9 && tStep != 11)
                {
                    hud.ArrowUISet(false, touch1.position, balloon.transform.position);
                    hud.ArrowRUISet(false, touch2.position, balloon.transform.position);
                }
            }
        }
        else if (Input.touchCount == 0 && tnum > 0)
        {
            isBalloonMove = false;

            hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
            hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
        }

        tnum = Input.touchCount;
    }

    /// <summary>
    /// Entry point called from outside this class: it gives the balloon control, starts the clock
    /// gate and opens the first tutorial step.
    /// </summary>
    public void StartGame()
    {
        balloon.SetBalloonControll(true);
        isStart = true;    //해당 변수가 true일시 시간 흐름.
        TutorialStep1();
    }

    /// <summary>
    /// Also called by the GameOver coroutine with true, which leaves isPause set, so Update stops
    /// below its pause check and touches are ignored.
    /// </summary>
    public void PauseGame(bool _pause)
    {
        isPause = _pause;

        // When isTimeStop is false, the tags are searched again on every call, so objects created
        // after Start are also frozen or released.
        if (!isTimeStop)
        {
            objects = null;
            objects = GameObject.FindGameObjectsWithTag("Object");
            for (int i = 0; i < objects.Length; i++)
            {
                ObjectController obj = objects[i].GetComponent<ObjectController>();
                if (obj != null)
                {
                    obj.TimeStop(isPause);
                }
            }

            objects = null;
            objects = GameObject.FindGameObjectsWithTag("ForceArea");
            for (int i = 0; i < objects.Length; i++)
            {
                ObjectController obj = objects[i].GetComponent<ObjectController>();
                if (obj != null)
                {
                    obj.TimeStop(isPause);
                }
            }
        }

        // All sound effects stop on pause and resume on unpause, and the balloon is then told the
        // new pause state.
        if (isPause)
        {
            sfx.AllStop();
        }
        else
        {
            sfx.AllPlay();
        }

        balloon.SetPause(isPause);
    }

    /// <summary>
    /// Returns false when a hit is ignored: the balloon is dead, already damaged, cleared, frozen
    /// or shielded. Hits during the damage state therefore do not stack. On true, the damage starts
    /// and both drag arrows are cleared.
    /// </summary>
    public bool DamageEvent(Vector3 v)
    {
        if (balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon._state == BalloonController.BalloonState.STATE_DAMAGE ||
            balloon._state == BalloonController.BalloonState.STATE_CLEAR || balloon._state == BalloonController.BalloonState.STATE_FROZEN ||
            balloon.isShield)
        {
            return false;
        }

        balloon.StartDamage(v);
        hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
        hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);

        return true;
    }

    /// <summary>
    /// Returns false when the balloon is dead or cleared, or when air is already at maxAir.
    /// Otherwise air is clamped: with maxAir 20, air 18 and n 5, air becomes 20. The HUD counter is
    /// still given the full n.
    /// </summary>
    public bool GetAir(int n = 1)
    {
        if (balloon._state == BalloonController.BalloonState.STATE_DEATH || 
            balloon._state == BalloonController.BalloonState.STATE_CLEAR) { return false; }

        if (air == Envirement.Instance.playerInfo.maxAir) { return false; }
        getAir += 1;

        air = Mathf.Clamp((air + n), 0, Envirement.Instance.playerInfo.maxAir);

        hud.air.AddCount(n);
        
        if (balloon._state != BalloonController.BalloonState.STATE_DAMAGE) { balloon.SetAnimation("balloonAirGet"); }
        
        return true;
    }

    /// <summary>
    /// The full check only refuses single pickups. For example, with maxWater 3, water 3 and n 2,
    /// the call passes, water stays 3 after clamping and totalwater still grows by 2.
    /// </summary>
    public bool GetWater(int n = 1)
    {
        if (balloon._state == BalloonController.BalloonState.STATE_DEATH || 
            balloon._state == BalloonController.BalloonState.STATE_CLEAR) { return false; }
        if (water >= Envirement.Instance.playerInfo.maxWater && n == 1) { return false; }
        water = Mathf.Clamp((water + n), 0, Envirement.Instance.playerInfo.maxWater);

        totalwater += n;

        hud.water.AddCount(n);

        if (balloon._state != BalloonController.BalloonState.STATE_DAMAGE) { balloon.SetAnimation("balloonWaterGet"); }

        return true;
    }

    /// <summary>
    /// water is reduced by n with no lower bound here. The clear test then reads each flower's
    /// isClear as it stands at call time, so the watered flower counts only if its flag was set
    /// before this call.
    /// </summary>
    public bool SprinkleWater(int n)
    {
        water -= n;
        hud.water.AddCount(-n);

        bool isAllClear = true;
        int count = 0;

        for (int i = 0; i < flowers.Length; i++)
        {
            if (!flowers[i].GetComponent<TutorialFlowerObject>().isClear)
            {
                isAllClear = false;
            }
            else
            {
                count++;
            }
        }

        // An empty flowers array leaves isAllClear true, so the level clears at once. On a clear,
        // the balloon state is written directly and isStart is set to false, which stops the clock
        // and the air drain.
        if (isAllClear)
        {
            balloon._state = BalloonController.BalloonState.STATE_CLEAR;

            hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
            hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);

            isStart = false;

            // Envirement.Instance.isVoice selects the clear voice: 0 and 1 each pick one of the
            // two voices, and any other value plays no voice. The method returns false on a clear
            // and true otherwise.
            if (Envirement.Instance.isVoice == 0)
            {
                PlaySFX(SFXController.SFXTYPE.VOICE_CLEAR, false, false);
            }
            else if (Envirement.Instance.isVoice == 1)
            {
                PlaySFX(SFXController.SFXTYPE.VOICE2_CLEAR, false, false);
            }
            return false;
        }

        if (balloon._state != BalloonController.BalloonState.STATE_DAMAGE) { balloon.SetAnimation("balloonFlowerGet"); }
        
        return true;
    }

    /// <summary>
    /// Counts flowers whose isClear flag is set. Update uses this count to finish step 20.
    /// </summary>
    public int GetClearNum()
    {
        int n = 0;

        for (int i = 0; i < flowers.Length; i++)
        {
            if (flowers[i].GetComponent<TutorialFlowerObject>().isClear)
            {
                n++;
            }
        }

        return n;
    }

    public int GetMaxClear()
    {
        // The total comes from the array filled in Awake.
        return flowers.Length;
    }

    //쉴드
    public void Shield()
    {
        balloon.GetShield(10);
    }

    //클리어시 꽃잎파티클 들어가게함
    public void SetFlowerEffect(Vector3 v)
    {
        hud.SetFlowerEffect(v);
    }

    /// <summary>
    /// When isLoop is true, PlayLoop is used and isOverlap is ignored; only one-shot playback
    /// passes isOverlap on.
    /// </summary>
    public void PlaySFX(AudioClip clip, bool isLoop = false, bool isOverlap = true)
    {
        if (isLoop)
        {
            sfx.PlayLoop(clip);
        }
        else
        {
            sfx.PlayOneShot(clip, isOverlap);
        }
    }

    /// <summary>
    /// This overload routes an SFXController.SFXTYPE the same way as the clip overload above.
    /// </summary>
    public void PlaySFX(SFXController.SFXTYPE t, bool isLoop = false, bool isOverlap = true)
    {
        if (isLoop)
        {
            sfx.PlayLoop(t);
        }
        else
        {
            sfx.PlayOneShot(t, isOverlap);
        }
    }

    /// <summary>
    /// Update uses this to end the looping sona_sfx.
    /// </summary>
    public void StopSFX(AudioClip clip)
    {
        sfx.StopSFX(clip);
    }

    //튜토리얼
    public void TutorialStep1()//시작
    {
        // Freezes the balloon and opens the text box. The action steps later turn physics back on.
        balloon.GetComponent<Rigidbody2D>().isKinematic = true;
        textediter.textbox.SetActive(true);

        // Each text step chooses its line by the Envirement.Instance.languege code and falls back
        // to English for any code not listed.
        if (Envirement.Instance.languege.Equals("kor"))
            textediter.label_text.text = "‘플로티 벌룬’과 함께 해주셔서 감사합니다.\n게임을 위한 비행훈련을 진행합니다.";
        else if (Envirement.Instance.languege.Equals("jap"))
            textediter.label_text.text = "‘フローティーバルーン’にご一緒いただきありがとうございます. ゲームのための飛行訓練を行います。";
        else if (Envirement.Instance.languege.Equals("chisimp"))
            textediter.label_text.text = "欢迎来到“Footy Balloon”。\n让我们开始飞行训练吧~";
        else if (Envirement.Instance.languege.Equals("chitrad"))
            textediter.label_text.text = "歡迎來到“Footy Balloon”。\n讓我們開始飛行訓練吧~";
        else if (Envirement.Instance.languege.Equals("frn"))
            textediter.label_text.text = "Nous vous remercions de jouer 'Floaty Balloon'. Commençons le tutoriel de vol avant que le jeu commence.";
        else if (Envirement.Instance.languege.Equals("ger"))
            textediter.label_text.text = "Vielen Dank für das Spielen von 'Floaty Balloon'. Lassen wir uns das Fliegen-Tutorial vor dem Spiel starten.";
        else if (Envirement.Instance.languege.Equals("ital"))
            textediter.label_text.text = "Grazie per la partecipazione al gioco di 'Floaty Balloon'. Cominciamo il tutorial del volo prima della partita.";
        else if (Envirement.Instance.languege.Equals("por"))
            textediter.label_text.text = "Obrigado por jogar 'Balão Flutuante'. Vamos iniciar o tutorial de vôo antes do jogo.";
        else if (Envirement.Instance.languege.Equals("span"))
            textediter.label_text.text = "Gracias por jugar el \"Floaty Balloon\" Vamos a empezar a entrenarnos en vuelo antes del juego.";
        else if (Envirement.Instance.languege.Equals("rus"))
            textediter.label_text.text = "Спасибо за игру \"Floaty Balloon\". Ознакомьтесь с учебным руководством перед началом игры.";
        else
            textediter.label_text.text = "Thank you for playing 'Floaty Balloon'. Let's start the flying tutorial before the game.";

        // The next step is named to textediter.SetEvent rather than polled in Update. tStep is
        // updated so that Update's polling stays out of the way.
        textediter.SetEvent(gameObject, "TutorialStep2");
        tStep = 1;
    }

    /// <summary>
    /// Changes only the text and the chained step; the balloon stays kinematic and touch input
    /// stays blocked.
    /// </summary>
    public void TutorialStep2()
    {
        if (Envirement.Instance.languege.Equals("kor"))
            textediter.label_text.text = "풍선은 중력의 영향으로 공중에서\n바닥으로 떨어집니다.";
        else if (Envirement.Instance.languege.Equals("jap"))
            textediter.label_text.text = "風船は重力の影響で空中から地面に落ちます。";
        else if (Envirement.Instance.languege.Equals("chisimp"))
            textediter.label_text.text = "气球因为重力的影响，\n会从空中逐渐降落到地上。";
        else if (Envirement.Instance.languege.Equals("chitrad"))
            textediter.label_text.text = "氣球因為重力的影響，\n會從空中逐漸降落到地上。";
        else if (Envirement.Instance.languege.Equals("frn"))
            textediter.label_text.text = "Le ballon tombe de l'air au sol en raison de la gravité.";
        else if (Envirement.Instance.languege.Equals("ger"))
            textediter.label_text.text = "Der Ballon fällt zur Erde aufgrund der Schwerkraft.";
        else if (Envirement.Instance.languege.Equals("ital"))
            textediter.label_text.text = "Il pallone cade dall'aria al suolo a causa della gravità.";
        else if (Envirement.Instance.languege.Equals("por"))
            textediter.label_text.text = "O balão cai de ar para o chão, devido à gravidade.";
        else if (Envirement.Instance.languege.Equals("span"))
            textediter.label_text.text = "El globo se calló del aire a la tierra por causa de la gravedad";
        else if (Envirement.Instance.languege.Equals("rus"))
            textediter.label_text.text = "Воздушный шар притягивает к поверхности земли из-за силы тяжести.";
        else
            textediter.label_text.text = "The balloon falls from the air to the ground due to the gravity.";

        textediter.SetEvent(gameObject, "TutorialStep3");
        tStep = 2;
    }

    public void TutorialStep3()
    {
        // Physics is turned on while notMove stays true, so the balloon falls under gravity with
        // no player control until the first trigger box fires.
        balloon.GetComponent<Rigidbody2D>().isKinematic = false;
        textediter.isClickEvent = false;
        tStep = 3;
    }

    public void TutorialStep4() // 오른쪽으로 이동하세요
    {
        // Hides the HUD and clears the drag arrows, then freezes the balloon again while the next
        // instruction is shown.
        hud.HUDObject.SetActive(false);
        hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
        hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);

        balloon.GetComponent<Rigidbody2D>().isKinematic = true;
        textediter.isClickEvent = true;

        if (Envirement.Instance.languege.Equals("kor"))
            textediter.label_text.text = "풍선을 오른쪽으로 이동해 보세요.";
        else if (Envirement.Instance.languege.Equals("jap"))
            textediter.label_text.text = "風船を右に移動してみましょう。";
        else if (Envirement.Instance.languege.Equals("chisimp"))
            textediter.label_text.text = "试着向右边移动气球。";
        else if (Envirement.Instance.languege.Equals("chitrad"))
            textediter.label_text.text = "試著向右邊移動氣球。";
        else if (Envirement.Instance.languege.Equals("frn"))
            textediter.label_text.text = "Essayez de déplacer le ballon vers la droite.";
        else if (Envirement.Instance.languege.Equals("ger"))
            textediter.label_text.text = "Versuchen Sie, den Ballon nach rechts zu bewegen.";
        else if (Envirement.Instance.languege.Equals("ital"))
            textediter.label_text.text = "Prova a spostare il pallone verso la destra.";
        else if (Envirement.Instance.languege.Equals("por"))
            textediter.label_text.text = "Tente mover o balão para a direita.";
        else if (Envirement.Instance.languege.Equals("span"))
            textediter.label_text.text = "Trata de mover el globo a la derecha.";
        else if (Envirement.Instance.languege.Equals("rus"))
            textediter.label_text.text = "Попробуйте переместить воздушный шар вправо.";
        else
            textediter.label_text.text = "Try to move the balloon to the right.";

        textediter.SetEvent(gameObject, "TutorialStep5");
        tStep = 4;
    }

    public void TutorialStep5()
    {
        // The action steps follow this pattern: they release the balloon, play clipEff, show a
        // direction hint, hide the text box and allow touches. Update then waits on a trigger box,
        // here index 1.
        balloon.GetComponent<Rigidbody2D>().isKinematic = false;

        sfx.PlayOneShot(clipEff);
        textediter.arrowRight.SetActive(true);
        textediter.pressRight.SetActive(true);
        textediter.textbox.SetActive(false);
        textediter.isClickEvent = false;
        notMove = false;

        tStep = 5;
    }

    public void TutorialStep6() // 왼쪽으로 움직이세요
    {
        // Each instruction step between the direction lessons clears the arrows, hides the
        // previous hint, freezes the balloon and sets notMove so that touches stop until the next
        // action step.
        hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
        hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);

        balloon.GetComponent<Rigidbody2D>().isKinematic = true;
        textediter.arrowRight.SetActive(false);
        textediter.pressRight.SetActive(false);
        textediter.textbox.SetActive(true);
        textediter.isClickEvent = true;

        if (Envirement.Instance.languege.Equals("kor"))
            textediter.label_text.text = "풍선을 왼쪽으로 이동해 보세요.";
        else if (Envirement.Instance.languege.Equals("jap"))
            textediter.label_text.text = "風船を左に移動してみましょう。";
        else if (Envirement.Instance.languege.Equals("chisimp"))
            textediter.label_text.text = "试着向左边移动气球。";
        else if (Envirement.Instance.languege.Equals("chitrad"))
            textediter.label_text.text = "試著向左邊移動氣球。";
        else if (Envirement.Instance.languege.Equals("frn"))
            textediter.label_text.text = "Essayez de déplacer le ballon vers la gauche.";
        else if (Envirement.Instance.languege.Equals("ger"))
            textediter.label_text.text = "Versuchen Sie, den Ballon nach links zu bewegen.";
        else if (Envirement.Instance.languege.Equals("ital"))
            textediter.label_text.text = "Provare a spostare il pallone verso la sinistra.";
        else if (Envirement.Instance.languege.Equals("por"))
            textediter.label_text.text = "Tente mover o balão para a esquerda.";
        else if (Envirement.Instance.languege.Equals("span"))
            textediter.label_text.text = "Trata de mover el globo a la izquierda.";
        else if (Envirement.Instance.languege.Equals("rus"))
            textediter.label_text.text = "Попробуйте переместить воздушный шар влево.";
        else
            textediter.label_text.text = "Try to move the balloon to the left.";

        textediter.SetEvent(gameObject, "TutorialStep7");
        notMove = true;
        tStep = 6;
    }

    public void TutorialStep7()
    {
        // The left lesson waits on trigger box 2.
        balloon.GetComponent<Rigidbody2D>().isKinematic = false;

        sfx.PlayOneShot(clipEff);
        textediter.arrowLeft.SetActive(true);
        textediter.pressLeft.SetActive(true);
        textediter.textbox.SetActive(false);
        textediter.isClickEvent = false;
        notMove = false;

        tStep = 7;
    }

    public void TutorialStep8() // 위로 이동하세요
    {
        hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
        hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);

        // Freezes the balloon again before the upward lesson.
        balloon.GetComponent<Rigidbody2D>().isKinematic = true;
        textediter.arrowLeft.SetActive(false);
        textediter.pressLeft.SetActive(false);
        textediter.textbox.SetActive(true);
        textediter.isClickEvent = true;

        if (Envirement.Instance.languege.Equals("kor"))
            textediter.label_text.text = "풍선을 위로 이동해 보세요.";
        else if (Envirement.Instance.languege.Equals("jap"))
            textediter.label_text.text = "風船を上に移動してみましょう。";
        else if (Envirement.Instance.languege.Equals("chisimp"))
            textediter.label_text.text = "试着向上边移动气球。";
        else if (Envirement.Instance.languege.Equals("chitrad"))
            textediter.label_text.text = "試著向上邊移動氣球。";
        else if (Envirement.Instance.languege.Equals("frn"))
            textediter.label_text.text = "Essayez de faire voler le ballon vers le haut.";
        else if (Envirement.Instance.languege.Equals("ger"))
            textediter.label_text.text = "Versuchen Sie, den Ballon hinaufzufliegen.";
        else if (Envirement.Instance.languege.Equals("ital"))
            textediter.label_text.text = "Prova a far volare il pallone.";
        else if (Envirement.Instance.languege.Equals("por"))
            textediter.label_text.text = "Tente voar o balão para cima.";
        else if (Envirement.Instance.languege.Equals("span"))
            textediter.label_text.text = "Trata que el globo vuele para arriba.";
        else if (Envirement.Instance.languege.Equals("rus"))
            textediter.label_text.text = "Попробуйте подняться вверх на воздушном шаре.";
        else
            textediter.label_text.text = "Try to fly up the balloon.";

        textediter.SetEvent(gameObject, "TutorialStep9");
        notMove = true;
        tStep = 8;
    }

    public void TutorialStep9()
    {
        // The upward lesson waits on trigger box 3.
        balloon.GetComponent<Rigidbody2D>().isKinematic = false;

        sfx.PlayOneShot(clipEff);
        textediter.arrowUp.SetActive(true);
        textediter.pressUp.SetActive(true);
        textediter.textbox.SetActive(false);
        textediter.isClickEvent = false;
        notMove = false;

        tStep = 9;
    }

    public void TutorialStep10() // 아래로 이동하세요
    {
        hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
        hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);

        // Freezes the balloon again before the downward lesson.
        balloon.GetComponent<Rigidbody2D>().isKinematic = true;
        textediter.arrowUp.SetActive(false);
        textediter.pressUp.SetActive(false);
        textediter.textbox.SetActive(true);
        textediter.isClickEvent = true;

        if (Envirement.Instance.languege.Equals("kor"))
            textediter.label_text.text = "풍선을 아래로 이동해 보세요.";
        else if (Envirement.Instance.languege.Equals("jap"))
            textediter.label_text.text = "風船を下に移動してみましょう。";
        else if (Envirement.Instance.languege.Equals("chisimp"))
            textediter.label_text.text = "试着向下边移动气球。";
        else if (Envirement.Instance.languege.Equals("chitrad"))
            textediter.label_text.text = "試著向下邊移動氣球。";
        else if (Envirement.Instance.languege.Equals("frn"))
            textediter.label_text.text = "Essayez de faire voler le ballon vers le bas. ";
        else if (Envirement.Instance.languege.Equals("ger"))
            textediter.label_text.text = "Versuchen Sie, den Ballon herunterzufliegen.";
        else if (Envirement.Instance.languege.Equals("ital"))
            textediter.label_text.text = "Prova a far volare il pallone verso il basso.";
        else if (Envirement.Instance.languege.Equals("por"))
            textediter.label_text.text = "Tente voar o balão para baixo.";
        else if (Envirement.Instance.languege.Equals("span"))
            textediter.label_text.text = "Trata que el globo vuele para abajo.";
        else if (Envirement.Instance.languege.Equals("rus"))
            textediter.label_text.text = "Попробуйте опуститься вниз на воздушном шаре.";
        else
            textediter.label_text.text = "Try to fly down the balloon.";

        textediter.SetEvent(gameObject, "TutorialStep11");
        notMove = true;
        tStep = 10;
    }

    public void TutorialStep11()
    {
        // The downward lesson waits on trigger box 0 again.
        balloon.GetComponent<Rigidbody2D>().isKinematic = false;

        sfx.PlayOneShot(clipEff);
        textediter.arrowDown.SetActive(true);
        textediter.pressDown.SetActive(true);
        textediter.textbox.SetActive(false);
        textediter.isClickEvent = false;
        notMove = false;

        tStep = 11;
    }

    public void TutorialStep12() // 이제 자유롭게 움직이세요
    {
        hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
        hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);

        // Freezes the balloon before free movement begins.
        balloon.GetComponent<Rigidbody2D>().isKinematic = true;
        textediter.arrowDown.SetActive(false);
        textediter.pressDown.SetActive(false);
        textediter.textbox.SetActive(true);
        textediter.isClickEvent = true;

        if (Envirement.Instance.languege.Equals("kor"))
            textediter.label_text.text = "이제, 자유롭게 풍선을 이동해 보세요.";
        else if (Envirement.Instance.languege.Equals("jap"))
            textediter.label_text.text = "ここからは、風船を自由に移動してみましょう。";
        else if (Envirement.Instance.languege.Equals("chisimp"))
            textediter.label_text.text = "现在，试着随便移动气球。";
        else if (Envirement.Instance.languege.Equals("chitrad"))
            textediter.label_text.text = "現在，試著隨便移動氣球。";
        else if (Envirement.Instance.languege.Equals("frn"))
            textediter.label_text.text = "Maintenant, déplacez le ballon librement.";
        else if (Envirement.Instance.languege.Equals("ger"))
            textediter.label_text.text = "Nun, bewegen sie den Ballon frei.";
        else if (Envirement.Instance.languege.Equals("ital"))
            textediter.label_text.text = "Ora, muovi il pallone liberamente.";
        else if (Envirement.Instance.languege.Equals("por"))
            textediter.label_text.text = "Agora, mova o balão livremente.";
        else if (Envirement.Instance.languege.Equals("span"))
            textediter.label_text.text = "Ahora mueve el globo libremente.";
        else if (Envirement.Instance.languege.Equals("rus"))
            textediter.label_text.text = "Теперь управляйте свободно воздушным шаром.";
        else
            textediter.label_text.text = "Now, move the balloon freely.";

        textediter.SetEvent(gameObject, "TutorialStep13");
        notMove = true;
        tStep = 12;
    }

    public void TutorialStep13()
    {
        // Brings the HUD back and sets playTutorial, so the clock and the air drain start. Update
        // then waits for air to fall to 5.
        hud.HUDObject.SetActive(true);
        balloon.GetComponent<Rigidbody2D>().isKinematic = false;
        textediter.textbox.SetActive(false);
        textediter.isClickEvent = false;
        notMove = false;
        playTutorial = true;

        tStep = 13;
    }

    public void TutorialStep14() // 공기 이벤트
    {
        // Unlike the other instruction steps, this one does not make the balloon kinematic, so the
        // balloon keeps its physics while the text shows. Setting playTutorial to false pauses the
        // clock and the drain.
        hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
        hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);

        textediter.textbox.SetActive(true);
        textediter.isClickEvent = true;

        if (Envirement.Instance.languege.Equals("kor"))
            textediter.label_text.text = "풍선은 공기가 있어야 비행을 계속할 수\n있습니다. 이동하면서 공기를 흡기해 봅시다.";
        else if (Envirement.Instance.languege.Equals("jap"))
            textediter.label_text.text = "風船は空気があってこそ飛行を続けます。移動しながら空気を入れてみましょう。";
        else if (Envirement.Instance.languege.Equals("chisimp"))
            textediter.label_text.text = "气球充气后才能继续飞行。\n试着一边移动一边充气吧。";
        else if (Envirement.Instance.languege.Equals("chitrad"))
            textediter.label_text.text = "氣球充氣後才能繼續飛行。\n試著一邊移動一邊充氣吧。";
        else if (Envirement.Instance.languege.Equals("frn"))
            textediter.label_text.text = "Le ballon a besoin d'air pour continuer à voler. Maintenant, nous allons absorber l'air pendant le vol.";
        else if (Envirement.Instance.languege.Equals("ger"))
            textediter.label_text.text = "Für den Flug benötigt der Ballon die Luft. Jetzt lassen wir uns die Luft während des Fluges absorbieren.";
        else if (Envirement.Instance.languege.Equals("ital"))
            textediter.label_text.text = "Il pallone ha bisogno di aria per continuare a volare. Ora assorbiamo l'aria durante il volo.";
        else if (Envirement.Instance.languege.Equals("por"))
            textediter.label_text.text = "O balão precisa de ar para continuar a voar. Agora vamos absorver o ar durante o vôo.";
        else if (Envirement.Instance.languege.Equals("span"))
            textediter.label_text.text = "El globo necesita aire para continuar el vuelo. Ahora vamos a absorber eñ aire durante el vuelo.";
        else if (Envirement.Instance.languege.Equals("rus"))
            textediter.label_text.text = "Для полета воздушному шару нужен воздух. Теперь будем поглощать воздух в процессе полета.";
        else
            textediter.label_text.text = "The balloon needs air to continue flying. Now let's absorb air during the flight.";
        
        textediter.SetEvent(gameObject, "TutorialStep15");
        notMove = true;
        playTutorial = false;

        tStep = 14;
    }

    public void TutorialStep15()
    {
        // Swaps EventObjects[0] out for EventObjects[1], shows the second up arrow and resumes
        // play, with the drain running; Update waits on trigger box 4.
        EventObjects[0].SetActive(false);
        EventObjects[1].SetActive(true);
        textediter.arrowUp2.SetActive(true);
        textediter.textbox.SetActive(false);
        textediter.isClickEvent = false;
        notMove = false;
        playTutorial = true;

        tStep = 15;
    }

    public void TutorialStep16() // 훌륭합니다.
    {
        hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
        hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);

        // Freezes the balloon and stops the drain while the praise text is shown.
        balloon.GetComponent<Rigidbody2D>().isKinematic = true;
        textediter.arrowUp2.SetActive(false);
        textediter.textbox.SetActive(true);
        textediter.isClickEvent = true;

        if (Envirement.Instance.languege.Equals("kor"))
            textediter.label_text.text = "멋져요! 아주 잘하셨습니다.";
        else if (Envirement.Instance.languege.Equals("jap"))
            textediter.label_text.text = "お見事! よくできましたね!";
        else if (Envirement.Instance.languege.Equals("chisimp"))
            textediter.label_text.text = "对了！做的非常好！";
        else if (Envirement.Instance.languege.Equals("chitrad"))
            textediter.label_text.text = "對了！做的非常好！";
        else if (Envirement.Instance.languege.Equals("frn"))
            textediter.label_text.text = "Génial ! Bien joué.";
        else if (Envirement.Instance.languege.Equals("ger"))
            textediter.label_text.text = "Ausgezeichnet! Weiter so.";
        else if (Envirement.Instance.languege.Equals("ital"))
            textediter.label_text.text = "Eccellente! Ben fatto.";
        else if (Envirement.Instance.languege.Equals("por"))
            textediter.label_text.text = "Ótimo! Bem feito.";
        else if (Envirement.Instance.languege.Equals("span"))
            textediter.label_text.text = "¡Estupendo! Bien hecho.";
        else if (Envirement.Instance.languege.Equals("rus"))
            textediter.label_text.text = "Отлично! Так держать.";
        else
            textediter.label_text.text = "Great! Well done.";

        textediter.SetEvent(gameObject, "TutorialStep17");
        notMove = true;
        playTutorial = false;

        tStep = 16;
    }

    public void TutorialStep17()
    {
        // Changes only the text; the balloon stays frozen from the previous step.
        if (Envirement.Instance.languege.Equals("kor"))
            textediter.label_text.text = "풍선의 모험은 물방울을 흡수하고\n새싹을 찾아 꽃을 피우면서 진행됩니다.";
        else if (Envirement.Instance.languege.Equals("jap"))
            textediter.label_text.text = "風船の冒険は水玉を吸収して新芽を探し、花を咲かせながら進行します。";
        else if (Envirement.Instance.languege.Equals("chisimp"))
            textediter.label_text.text = "气球的冒险是吸收水珠，\n找到嫩芽，使花朵盛开。";
        else if (Envirement.Instance.languege.Equals("chitrad"))
            textediter.label_text.text = "氣球的冒險是吸收水珠，\n找到嫩芽，使花朵盛開。";
        else if (Envirement.Instance.languege.Equals("frn"))
            textediter.label_text.text = "L'aventure du ballon est réalisée en absorbant l'eau et la floraison des fleurs, en trouvant les Germes.";
        else if (Envirement.Instance.languege.Equals("ger"))
            textediter.label_text.text = "Das Abenteuer des Ballons umfasst Wassersammlung und Aufzucht von Blumen durch die Suche nach Keimen.";
        else if (Envirement.Instance.languege.Equals("ital"))
            textediter.label_text.text = "L'avventura del Pallone viene eseguita assorbendo l'Acqua e facendo fiorire i fiori dopo aver trovato i Germogli.";
        else if (Envirement.Instance.languege.Equals("por"))
            textediter.label_text.text = "A aventura do balão realiza-se absorvendo a água e florescendo as Flores, encontrando os brotos.";
        else if (Envirement.Instance.languege.Equals("span"))
            textediter.label_text.text = "La aventura del globo se realiza absorbiendo el agua y la floreciendo las flores buscando los brotes.";
        else if (Envirement.Instance.languege.Equals("rus"))
            textediter.label_text.text = "Приключения на воздушном шаре включают сбор воды и выращивание цветов путем поиска ростков.";
        else
            textediter.label_text.text = "The adventure of the Balloon is performed absorbing the Water and blooming the Flowers by finding the Sprouts.";

        textediter.SetEvent(gameObject, "TutorialStep18");
        tStep = 17;
    }

    public void TutorialStep18()
    {
        // Hides the HUD and shows the flower image. The empty event name chains no next step, so
        // Update's 4-second timer moves on to step 19.
        hud.HUDObject.SetActive(false);
        sfx.PlayOneShot(clipEff);
        textediter.flowerImage.SetActive(true);
        textediter.SetEvent(gameObject, string.Empty);

        tStep = 18;
    }

    public void TutorialStep19()
    {
        // Hides the image and shows the goal text, which chains to step 20.
        textediter.flowerImage.SetActive(false);
        if (Envirement.Instance.languege.Equals("kor"))
            textediter.label_text.text = "물방울을 흡수하고 새싹을 찾아 꽃피우세요.";
        else if (Envirement.Instance.languege.Equals("jap"))
            textediter.label_text.text = "水玉を吸収し、新芽を見つけて花を咲かせましょう。";
        else if (Envirement.Instance.languege.Equals("chisimp"))
            textediter.label_text.text = "吸收水珠，寻找嫩芽，使花朵盛开";
        else if (Envirement.Instance.languege.Equals("chitrad"))
            textediter.label_text.text = "吸收水珠，尋找嫩芽，使花朵盛開";
        else if (Envirement.Instance.languege.Equals("frn"))
            textediter.label_text.text = " Absorber l'eau et la floraison des Germes.";
        else if (Envirement.Instance.languege.Equals("ger"))
            textediter.label_text.text = "Wasser absorbieren und Keime aufziehen.";
        else if (Envirement.Instance.languege.Equals("ital"))
            textediter.label_text.text = "Assorbi l'Acqua e fai fiorire i Germogli.";
        else if (Envirement.Instance.languege.Equals("por"))
            textediter.label_text.text = "Absorva a água e floresça os Brotos.";
        else if (Envirement.Instance.languege.Equals("span"))
            textediter.label_text.text = "Absorba el agua y haz que florezcan los brotes.";
        else if (Envirement.Instance.languege.Equals("rus"))
            textediter.label_text.text = "Собирайте воду и выращивайте ростки.";
        else
            textediter.label_text.text = "Absorb the Water and bloom the Sprouts.";

        textediter.SetEvent(gameObject, "TutorialStep20");
        tStep = 19;
    }

    public void TutorialStep20()
    {
        // Restores EventObjects[0] and the HUD and resumes full play. Update finishes this step
        // once one flower is cleared, and this also happens after SprinkleWater has cleared the
        // level and set isStart to false.
        EventObjects[0].SetActive(true);
        hud.HUDObject.SetActive(true);
        balloon.GetComponent<Rigidbody2D>().isKinematic = false;
        textediter.textbox.SetActive(false);
        textediter.isClickEvent = false;
        notMove = false;
        playTutorial = true;

        tStep = 20;
    }

    public void TutorialStep21() // 클리어
    {
        // Removes the warning and plays the clear animation. notMove and playTutorial are set to
        // false so that touches and the drain stop while the final text waits for step 22.
        hud.SetWarning(false);
        balloon.ClearAnimation();
        textediter.textbox.SetActive(true);
        textediter.isClickEvent = true;

        if (Envirement.Instance.languege.Equals("kor"))
            textediter.label_text.text = "배리 굿! 아주 잘하셨습니다.\n비행의 기초를 마스터 하셨습니다.";
        else if (Envirement.Instance.languege.Equals("jap"))
            textediter.label_text.text = "ベリーグッド!  とてもよくできました。飛行の基礎がマスターできました。";
        else if (Envirement.Instance.languege.Equals("chisimp"))
            textediter.label_text.text = "非常棒！做的非常好。\n飞行的基础您已经掌握了。";
        else if (Envirement.Instance.languege.Equals("chitrad"))
            textediter.label_text.text = "非常棒！做的非常好。\n飛行的基礎您已經掌握了。";
        else if (Envirement.Instance.languege.Equals("frn"))
            textediter.label_text.text = "Très bien ! Bien joué. Maintenant vous avez maîtrisé les bases du vol.";
        else if (Envirement.Instance.languege.Equals("ger"))
            textediter.label_text.text = "Sehr gut! Weiter so. Jetzt beherrschten Sie die Grundlagen des Fliegens.";
        else if (Envirement.Instance.languege.Equals("ital"))
            textediter.label_text.text = "Molto bene! Ben fatto. Ora hai imparato i principi del volo.";
        else if (Envirement.Instance.languege.Equals("por"))
            textediter.label_text.text = "Muito bom! Bem feito. Agora você apreendeu as noções básicas de voar.";
        else if (Envirement.Instance.languege.Equals("span"))
            textediter.label_text.text = "¡Muy bien! Bien hecho. Ahora tú dominas las funciones básicas de volar.";
        else if (Envirement.Instance.languege.Equals("rus"))
            textediter.label_text.text = "Очень хорошо! Так держать. Теперь вы освоили азы полета.";
        else
            textediter.label_text.text = "Very good! Well done. Now you mastered the basic of flying.";

        textediter.SetEvent(gameObject, "TutorialStep22");
        notMove = true;
        playTutorial = false;

        tStep = 21;
    }

    // 공기가 다 떨어졌을 때: 풍선이 떨어지는 동안 기다린 뒤 멈추고 게임오버 창을 띄운다
    System.Collections.IEnumerator GameOver()
    {
        // WaitForSeconds uses scaled time, so the balloon's fall plays out for 5 seconds before
        // the game is paused and the game-over screen appears.
        yield return new WaitForSeconds(5f);
        bgm.volume = 0.7f;
        PauseGame(true);
        hud.SetGameOver();
    }

    public void TutorialStep22()
    {
        // The coroutine is started by its method name, so renaming ExitTutorial breaks this call
        // without a compile error.
        StartCoroutine("ExitTutorial");
    }
    System.Collections.IEnumerator ExitTutorial()
    {
        // The wait lets the final state show for 2 seconds, then the loading object is shown for
        // 1.5 seconds before the async load. "WorldMenu" must be in the build's scene list, and
        // the scene switches once loading completes.
        yield return new WaitForSeconds(2);
        hud.object_loading2.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadSceneAsync("WorldMenu");
    }

    /// <summary>
    /// Plays the same clipEff cue that the action steps play, for callers outside this class.
    /// </summary>
    public void EffectSoundStart()
    {
        sfx.PlayOneShot(clipEff);
    }
}
