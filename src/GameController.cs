/*
 * Runs one play session of a balloon stage. Awake reads the area and stage from the Envirement
 * singleton, turns on the matching tile set, loads stage data through PrefabController and places
 * the camera by screen ratio. Start sets the starting air, the music and the avatar ability
 * modifiers, then counts items to compute maxScore. While the game is started and not paused,
 * Update drains air on a timer and runs the GameOver coroutine once air reaches zero;
 * SprinkleWater runs GameClear once every flower is clear. Collision, item and power-up methods
 * are called from outside, and each one acts through the balloon and HUD controllers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// 풍선 컨틀롤러
    /// </summary>
    public BalloonController balloon;
    /// <summary>
    /// HUD 컨트롤러
    /// </summary>
    public HUDController hud;
    /// <summary>
    /// All sound goes through this controller via the PlaySFX and StopSFX wrappers; PauseGame stops
    /// all of it and resumes it as a whole.
    /// </summary>
    [SerializeField]
    private SFXController sfx;
    /// <summary>
    /// The serialized value is replaced in Awake by every FlowerController found in the scene. Its
    /// length is the clear count, and the clear check, the sona check and GetNearFlower all iterate
    /// it.
    /// </summary>
    [SerializeField]
    private FlowerController[] flowers;
    /// <summary>
    /// 움직이는 오브젝트들
    /// </summary>
    GameObject[] objects;
    /// <summary>
    /// 스테이지 번호
    /// </summary>
    public int stage;
    /// <summary>
    /// 구역 번호
    /// </summary>
    public int area = 1;
    /// <summary>
    /// 2개 수거 별점 갯수
    /// </summary>
    public int clearstar_2 = 200;
    /// <summary>
    /// 3개 수거 별점 갯수
    /// </summary>
    public int clearstar_3 = 400;

    /// <summary>
    /// 카메라 오브젝트
    /// </summary>
    GameObject cameraParent;
    /// <summary>
    /// While true, CameraShake keeps swinging the camera parent. ShakeCamera(false) clears it,
    /// which lets the coroutine run its ten-step decay and then stop.
    /// </summary>
    bool camSheke = false;
    /// <summary>
    /// 카메라무빙 타이머 주기
    /// </summary>
    public float camTimer = 5f;
    /// <summary>
    /// Start fills the clip from the selected area's list. Update starts or stops it to follow
    /// Envirement.Instance.isBGM. The result and game-over coroutines lower its volume to 0.7.
    /// </summary>
    [SerializeField]
    AudioSource bgm;
    [SerializeField]
    AudioClip warning_sfx;
    [SerializeField]
    AudioClip sona_sfx;
    /// <summary>
    /// 게임 시작
    /// </summary>
    public bool isStart;
    /// <summary>
    /// 일시정지중
    /// </summary>
    public bool isPause;
    /// <summary>
    /// 시간 정지중
    /// </summary>
    public bool isTimeStop;
    /// <summary>
    /// Guards CameraZoomout: a CamZoom call made while a zoom is running starts a coroutine that
    /// exits at once.
    /// </summary>
    bool isCamMove;
    /// <summary>
    /// 게임 오버중
    /// </summary>
    bool isGameOver;
    /// <summary>
    /// Set when a mouse press hits a TouchObject collider and cleared on release. While it is true,
    /// FixedUpdate skips TouchEvent, so tapping an object does not also steer the balloon.
    /// </summary>
    bool isClick;
    /// <summary>
    /// Set by TouchEvent while a touch steers the balloon. It is cleared only when the touch count
    /// falls from above zero to zero. While set, Update uses the fastest air drain rate.
    /// </summary>
    bool isBalloonMove;
    /// <summary>
    /// Tracks whether the looping warning clip is playing, so that clip is started once when air
    /// runs low and stopped once when it recovers or the game ends.
    /// </summary>
    bool isWarning;
    /// <summary>
    /// Tracks whether the looping sona clip is playing, so Update starts and stops it only when the
    /// trigger state changes.
    /// </summary>
    bool isSona;

    /// <summary>
    /// Touch count seen by the previous TouchEvent call. The release branch runs only on the change
    /// from a positive count to zero.
    /// </summary>
    int tnum;

    /// <summary>
    /// 사용한 산소
    /// </summary>
    public int air;
    /// <summary>
    /// 사용한 물
    /// </summary>
    public int water;
    /// <summary>
    /// 총 획득 산소
    /// </summary>
    public int totalair;
    /// <summary>
    /// 총 획득 물
    /// </summary>
    public int totalwater;
    /// <summary>
    /// 총 획득 보상
    /// </summary>
    public int totalReward;
    /// <summary>
    /// 자석 예약된 산소
    /// </summary>
    public int magnetAir;
    /// <summary>
    /// 자석 예약된 물
    /// </summary>
    public int magnetWater;
    /// <summary>
    /// 최대 점수
    /// </summary>
    public int maxScore;
    /// <summary>
    /// 산소 총 개수
    /// </summary>
    public int maxAir;
    /// <summary>
    /// 물 총 개수
    /// </summary>
    public int maxWater;
    /// <summary>
    /// 보상 오브젝트 총 개수
    /// </summary>
    public int maxReward;
    /// <summary>
    /// 산소 소비 타이머
    /// </summary>
    float airTimer;
    /// <summary>
    /// 플레이 시간
    /// </summary>
    public float PlayTime;
    /// <summary>
    /// 보석 획득
    /// </summary>
    int bonusGem;
    /// <summary>
    /// 부활 횟수
    /// </summary>
    public int continueCount;

    /// <summary>
    /// Resting local z of the camera, chosen in Awake. CameraZoomout moves to camZ - 5 and back to
    /// this value.
    /// </summary>
    float camZ;

    /// <summary>
    /// 산소 소비량
    /// </summary>
    public float airBuild = 1f;
    /// <summary>
    /// 움직임 보정
    /// </summary>
    public float moveSpeed = 1f;
    /// <summary>
    /// 적용 능력치
    /// </summary>
    public float addAircharger = 0;
    /// <summary>
    /// Start fills each add* value from an avatar ability, and the matching item method adds it to
    /// its duration or count. For example, SpeedUp adds addSpeedup to t, and AirCharger adds
    /// addAircharger truncated to int.
    /// </summary>
    public float addSpeedup = 0;
    public float addShield = 0;
    public float addTimestop = 0;
    public float addRadar = 0;
    public float addMagnetic = 0;
    /// <summary>
    /// 타일 세트 - 라이트
    /// </summary>
    [SerializeField]
    private GameObject[] area1_tiles;
    /// <summary>
    /// 타일 셋 - 바다
    /// </summary>
    [SerializeField]
    private GameObject[] area2_tiles;
    /// <summary>
    /// 타일 셋 - 운석
    /// </summary>
    [SerializeField]
    private GameObject[] area3_tiles;
    /// <summary>
    /// 타일 셋 - 사막
    /// </summary>
    [SerializeField]
    private GameObject[] area4_tiles;
    /// <summary>
    /// 타일 셋 - 우주
    /// </summary>
    [SerializeField]
    private GameObject[] area5_tiles;
    /// <summary>
    /// 터진 풍선 좌표
    /// </summary>
    Vector3 deathVec = Vector3.zero;

    void Awake()
    {
        // Forces a full garbage collection before the stage objects are activated and loaded.
        GC.Collect();
        //맵 생성
        area = Envirement.Instance.selectArea;
        // GetArea may return null for the selected area; stage then falls back to 1. stage is used
        // as a zero-based index into the tile arrays and plus one in the data file names.
        if (Envirement.Instance.GetArea(Envirement.Instance.selectArea) != null)
        {
            stage = Envirement.Instance.GetArea(Envirement.Instance.selectArea).selectStage;
        }
        else
        {
            stage = 1;
        }

        // area is zero-based: 0 enables a tile from area1_tiles and 4 enables one from
        // area5_tiles, always the tile at index stage. Any other area value enables no tile set.
        if (area == 0 && area1_tiles.Length > 0 && area1_tiles[stage] != null)
        {
            area1_tiles[stage].SetActive(true);
        }
        else if (area == 1 && area2_tiles.Length > 0 && area2_tiles[stage] != null)
        {
            area2_tiles[stage].SetActive(true);
        }
        else if (area == 2 && area3_tiles.Length > 0 && area3_tiles[stage] != null)
        {
            area3_tiles[stage].SetActive(true);
        }
        else if (area == 3 && area4_tiles.Length > 0 && area4_tiles[stage] != null)
        {
            area4_tiles[stage].SetActive(true);
        }
        else if (area == 4 && area5_tiles.Length > 0 && area5_tiles[stage] != null)
        {
            area5_tiles[stage].SetActive(true);
        }

        
        {
            // Area and stage are zero-based, so each gets one added, and the stage is padded to
            // two digits. With area 0 and stage 2, the paths become "Date/103_build" and "Stage
            // Date/103_build_SDate". The value returned by Init is only logged.
            Debug.Log(GetComponent<PrefabController>().Init(string.Format("Date/{0}{1:00}_build", area + 1, stage + 1), string.Format("Stage Date/{0}{1:00}_build_SDate", area + 1, stage + 1)));
        }
        //카메라 초기화
        cameraParent = Camera.main.transform.parent.gameObject;
        // Collects the flowers at runtime, replacing anything assigned in the inspector.
        flowers = FindObjectsOfType<FlowerController>();

        //효과용 오브젝트 생성
        GameObject effecter = new GameObject("Effects");
        effecter.transform.position = Vector3.zero;
        // Creates an empty object named and tagged Effects at the world origin. After this point
        // it can only be reached through that name or tag.
        effecter.tag = "Effects";

        // 화면 비율에 따른 카메라 위치
        float ratio = (float)Screen.width / (float)Screen.height;
        // The aspect ratio times ten is truncated before it is compared. 16:10 gives 1.6 → 16, so
        // z is -9.8. 4:3 gives 1.333 → 13, so z is -11.8. 16:9 gives 1.777 → 17 and portrait 9:16
        // gives 5, and both fall through to -9.
        if ((int)(ratio * 10f) == (int)16)
        {
            Camera.main.transform.localPosition = new Vector3(0, 0, -9.8f);
        }
        else if ((int)(ratio * 10f) == (int)13)
        {
            Camera.main.transform.localPosition = new Vector3(0, 0, -11.8f);
        }
        else
        {
            Camera.main.transform.localPosition = new Vector3(0, 0, -9f);
        }
        // Stored after the ratio choice so the zoom coroutine returns to this per-screen distance.
        camZ = Camera.main.transform.localPosition.z;
    }

    void Start()
    {
        // Clears the focus stack and pushes INGAME. Update's Escape handling only acts while the
        // focus is INGAME.
        Envirement.Instance.FocusClear();
        Envirement.Instance.PushFocus(Envirement.Focus.INGAME);
        {
            // Each started session adds one to quest 0's counter until isQuest1Count reaches 5.
            if (Envirement.Instance.playerInfo.isQuest1Count < 5)
            {
                Envirement.Instance.playerInfo.QuestAddCount(0, 1);
            }
        }
        // 게임 초기화
        isStart = false;
        isGameOver = false;

        // Starting air is the player's maxAir scaled by the avatar's defaultAir and rounded, so
        // maxAir 100 with defaultAir 0.8 gives 80. ContinueGame uses the same formula.
        air = Mathf.RoundToInt(Envirement.Instance.playerInfo.maxAir * Envirement.Instance.GetSelectAvatar().defaultAir);
        water = 0;
        PlayTime = 0;
        airTimer = 0;

        // Each area 0–4 picks one entry at random from its own BGM list; the integer Random.Range
        // excludes Count, so every index is valid. Any other area leaves the serialized clip in
        // place.
        if (Envirement.Instance.selectArea == 0)
        {
            int num = UnityEngine.Random.Range(0, Envirement.Instance.area1BGMs.Count);
            bgm.clip = Resources.Load(Envirement.Instance.area1BGMs[num], typeof(AudioClip)) as AudioClip;
        }
        if (Envirement.Instance.selectArea == 1)
        {
            int num = UnityEngine.Random.Range(0, Envirement.Instance.area2BGMs.Count);
            bgm.clip = Resources.Load(Envirement.Instance.area2BGMs[num], typeof(AudioClip)) as AudioClip;
        }
        if (Envirement.Instance.selectArea == 2)
        {
            int num = UnityEngine.Random.Range(0, Envirement.Instance.area3BGMs.Count);
            bgm.clip = Resources.Load(Envirement.Instance.area3BGMs[num], typeof(AudioClip)) as AudioClip;
        }
        if (Envirement.Instance.selectArea == 3)
        {
            int num = UnityEngine.Random.Range(0, Envirement.Instance.area4BGMs.Count);
            bgm.clip = Resources.Load(Envirement.Instance.area4BGMs[num], typeof(AudioClip)) as AudioClip;
        }
        if (Envirement.Instance.selectArea == 4)
        {
            int num = UnityEngine.Random.Range(0, Envirement.Instance.area5BGMs.Count);
            bgm.clip = Resources.Load(Envirement.Instance.area5BGMs[num], typeof(AudioClip)) as AudioClip;
        }
        bgm.loop = true;

        // Every ability maps to one modifier, and a later ability of the same type overwrites an
        // earlier one. AIR_BUILDUP with value 20 gives airBuild 0.8, so air drains 20% slower.
        // MOVE_SPEEDUP with value 15 gives moveSpeed 1.15.
        for (int i = 0; i < Envirement.Instance.GetSelectAvatar().ability.Count; i++)
        {
            Ability ab = Envirement.Instance.GetSelectAvatar().ability[i];
            if (ab != null)
            {
                if (ab.type == Ability.AbilityType.AIR_BUILDUP)
                {
                    airBuild = 1f - (0.01f * ab.GetValue());
                }
                if (ab.type == Ability.AbilityType.MOVE_SPEEDUP)
                {
                    moveSpeed = 1f + (0.01f * ab.GetValue());
                }
                if (ab.type == Ability.AbilityType.AIRCHARGER_SIZEUP)
                {
                    addAircharger = ab.GetValue();
                }
                if (ab.type == Ability.AbilityType.SPEEDUP_TIMEUP)
                {
                    addSpeedup = ab.GetValue();
                }
                if (ab.type == Ability.AbilityType.SHIELD_TIMEUP)
                {
                    addShield = ab.GetValue();
                }
                if (ab.type == Ability.AbilityType.TIMESTOP_TIMEUP)
                {
                    addTimestop = ab.GetValue();
                }
                if (ab.type == Ability.AbilityType.RADAR_TIMEUP)
                {
                    addRadar = ab.GetValue();
                }
                if (ab.type == Ability.AbilityType.MAGNET_TIMEUP)
                {
                    addMagnetic = ab.GetValue();
                }
            }
        }

        // 풍선 초기화
        balloon.Init();

        // HUD 초기화
        hud.Init();

        // 움직이는 오브젝트 초기화
        objects = null;
        // The objects field is refilled from the Object tag. Tagged objects without an
        // ObjectController are skipped.
        objects = GameObject.FindGameObjectsWithTag("Object");
        for (int i = 0; i < objects.Length; i++)
        {
            ObjectController oc = objects[i].GetComponent<ObjectController>();

            if (oc != null)
            {
                oc.Init();
            }
        }


        //산소, 물 개수 확인
        GameObject[] gos2 = GameObject.FindGameObjectsWithTag("Item");
        // An item is counted once for each component it carries, so an item with both AirItem and
        // WaterItem counts toward both totals.
        for (int i = 0; i < gos2.Length; i++)
        {
            if (gos2[i].GetComponent<AirItem>() != null)
            {
                maxAir++;
            }
            if (gos2[i].GetComponent<WaterItem>() != null)
            {
                maxWater++;
            }
        }
        maxReward = GameObject.FindGameObjectsWithTag("RewardObject").Length;
        // Each term is multiplied by Clamp(1.1^stage, 1, 1000) truncated to int, which is 1 for
        // stages 0–7 (1.1^7 ≈ 1.95) and 2 for stage 8 (≈ 2.14). With 30 air, 5 water, 3 flowers, 2
        // rewards at stage 8, the score is 600 + 1000 + 800 + 800 = 3200.
        maxScore = maxAir * 10 * (int)Mathf.Clamp(Mathf.Pow(1.1f, stage), 1f, 1000f) + maxWater * 100 * (int)Mathf.Clamp(Mathf.Pow(1.1f, stage), 1f, 1000f) + (GetMaxClear() - 1) * 200 * (int)Mathf.Clamp(Mathf.Pow(1.1f, stage), 1f, 1000f) + maxReward * 200 * (int)Mathf.Clamp(Mathf.Pow(1.1f, stage), 1f, 1000f);
        Debug.Log("max score : " + maxScore);
        Debug.Log("air count : " + maxAir);
        Debug.Log("water count : " + maxWater);
        Debug.Log("rewardobject count : " + maxReward);
    }

    void Update()
    {
        // Sets the target frame rate on every frame, before any other per-frame work.
        Application.targetFrameRate = 60;
        // Escape closes the first open helper panel, otherwise pauses. If the game is already
        // paused, it does nothing here.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Envirement.Instance.isFocus == Envirement.Focus.INGAME)
            {
                if (hud.helperObject1.activeSelf)
                {
                    hud.HelperClose1();
                }
                else if (hud.helperObject2.activeSelf)
                {
                    hud.HelperClose2();
                }
                else if (!isPause)
                {
                    hud.Pause();
                }
            }
        }

        // The sona loop plays while any uncleared flower's sound_trigger reports isTrigger. It
        // stops when no such flower remains or the balloon is dead or clear, and isSona keeps each
        // start and stop to a single call.
        bool isSonaTrigger = false;
        for (int i = 0; i < flowers.Length; i++)
        {
            if (flowers[i].sound_trigger.isTrigger && !flowers[i].isClear)
            {
                isSonaTrigger = true;
                break;
            }
        }
        if (balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon._state == BalloonController.BalloonState.STATE_CLEAR)
        {
            if (isSona)
            {
                isSona = false;
                StopSFX(sona_sfx);
            }
        }
        else if (isSonaTrigger)
        {
            if (!isSona)
            {
                isSona = true;
                PlaySFX(sona_sfx, true, true);
            }
        }
        else
        {
            if (isSona)
            {
                isSona = false;
                StopSFX(sona_sfx);
            }
        }

        // The mouse z is set to the camera's distance from z = 0, so the world point lands on that
        // plane. A 2D raycast with a zero direction returns the colliders under that point, and
        // the first one on the TouchObject layer gets its DamageBalloonObject ClickEvent.
        if (Input.GetMouseButtonDown(0) && !isClick)
        {
            Vector2 wp = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            var hits = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -Camera.main.transform.position.z)), Vector2.zero);
            GameObject go = null;
            for (int i = 0; i < hits.Length; i++)
            {
                // RaycastHit2D converts to true only when it holds a collider.
                if (hits[i])
                {
                    if (hits[i].collider.gameObject.layer == LayerMask.NameToLayer("TouchObject"))
                    {
                        isClick = true;
                        go = hits[i].collider.gameObject;
                        break;
                    }
                }
            }
            if (isClick)
            {
                if (go != null)
                {
                    hud.ArrowUISet(true, Input.mousePosition, balloon.transform.position);
                    go.GetComponent<DamageBalloonObject>().ClickEvent();
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) && isClick)
        {
            hud.ArrowUISet(true, Input.mousePosition, balloon.transform.position);
            isClick = false;
        }
        // Music follows the setting even while paused, because this runs before the isPause
        // return.
        if (bgm != null)
        {
            if (Envirement.Instance.isBGM)
            {
                if (!bgm.isPlaying)
                {
                    bgm.Play();
                }
            }
            else
            {
                if (bgm.isPlaying)
                {
                    bgm.Stop();
                }
            }
        }
        // Everything after this stops while paused. Escape handling, the sona loop, object clicks
        // and music above still run.
        if (isPause) return;
        if (isStart)
        {
            if (balloon._state != BalloonController.BalloonState.STATE_DEATH && balloon._state != BalloonController.BalloonState.STATE_CLEAR)
            {
                // The clock stops once the balloon is dead or clear, but the HUD keeps showing the
                // frozen value.
                PlayTime += Time.deltaTime;
            }
            // Splits PlayTime into minutes, seconds and hundredths. For 83.456 s these are "01",
            // "23" and "45".
            hud.SetTime(string.Format("{0:00}", Mathf.FloorToInt(PlayTime / 60f)), string.Format("{0:00}", Mathf.FloorToInt(PlayTime % 60f)), string.Format("{0:00}", Mathf.FloorToInt(((PlayTime * 100f) % 100f))));
            if (balloon._state != BalloonController.BalloonState.STATE_FROZEN && balloon._state != BalloonController.BalloonState.STATE_CLEAR && balloon._state != BalloonController.BalloonState.STATE_DEATH && balloon._state != BalloonController.BalloonState.STATE_IMMORTAL)
            {
                // Moving adds 2 × airBuild per second, damage 5 ×, and idle or hold 1 ×; other
                // states add nothing. Moving is tested first, so damage taken while steering
                // drains at the moving rate. With airBuild 0.8, steering costs about 1.6 air per
                // second.
                if (isBalloonMove)
                {

                    airTimer += Time.deltaTime * 2f * airBuild;
                }
                else if (balloon._state == BalloonController.BalloonState.STATE_DAMAGE)
                {
                    airTimer += Time.deltaTime * 5f * airBuild;
                }
                else if (balloon._state == BalloonController.BalloonState.STATE_IDLE)
                {
                    airTimer += Time.deltaTime * airBuild;
                }
                else if (balloon._state == BalloonController.BalloonState.STATE_HOLD)
                {
                    airTimer += Time.deltaTime * airBuild;
                }
                // Air from 1 to 9 starts the warning loop once and keeps the balloon alert and HUD
                // warning on.
                if (air > 0 && air < 10)
                {
                    if (!isWarning)
                    {
                        isWarning = true;
                        PlaySFX(warning_sfx, true, false);
                    }
                    balloon.SetAlert(true);
                    hud.SetWarning(true);
                }
                else
                {
                    // Runs once per death, because isGameOver blocks repeats until ContinueGame.
                    // deathVec comes from DeathEvent and is otherwise zero. The return skips this
                    // frame's drain.
                    if (air <= 0 && !isGameOver)
                    {
                        if (isWarning)
                        {
                            isWarning = false;
                            StopSFX(warning_sfx);
                        }
                        isGameOver = true;
                        balloon.SetDeath(deathVec);
                        hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
                        hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
                        StartCoroutine("GameOver");
                        return;
                    }
                    // Air is at least 10 here, unless the game is already over, so the warning is
                    // cleared while the balloon is alive.
                    if (balloon._state != BalloonController.BalloonState.STATE_DEATH)
                    {
                        if (isWarning)
                        {
                            isWarning = false;
                            StopSFX(warning_sfx);
                        }
                        balloon.SetAlert(false);
                        hud.SetWarning(false);
                    }
                }

                // At most one unit is taken per frame; any excess above 1 stays in airTimer for
                // later frames. When this drops air to 0, the game-over branch fires on the next
                // Update.
                if (airTimer > 1f)
                {
                    airTimer -= 1f;
                    air -= 1;
                    hud.air.AddCount(-1);
                    balloon.ConsumeAir();
                }
            }



        }
    }

    /// <summary>
    /// Touch steering is polled in the physics step, and only after StartGame and while no
    /// TouchObject press is held.
    /// </summary>
    void FixedUpdate()
    {
        if (isPause) return;
        if (isStart)
        {
            if (!isClick)
            {
                TouchEvent();
            }
        }
    }
    /// <summary>
    /// 터치 이벤트 처리
    /// </summary>
    void TouchEvent()
    {
        // A single touch steers unless a ray from UICamera.mainCamera through it hits anything on
        // the UI layer. The force is given Input.mousePosition, while the arrow uses the touch
        // position.
        if (Input.touchCount == 1)
        {
            var mt = Input.GetTouch(0);
            bool check = false;
            RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mt.position));
            for (int i = 0; i < hits.Length; i++)
            {
                if (LayerMask.NameToLayer("UI") == hits[i].collider.gameObject.layer)
                {
                    check = true;
                }
            }
            if (!check)
            {
                isBalloonMove = true;
                balloon.AddForce(Input.mousePosition);
                hud.ArrowUISet(false, mt.position, balloon.transform.position);
                hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
            }

        }
        else if (Input.touchCount >= 2)
        {
            // With two or more touches, only the first is tested against the UI. The second touch
            // only positions the second arrow.
            var mt = Input.GetTouch(0);
            var mt2 = Input.GetTouch(1);
            bool check = false;
            RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mt.position));
            for (int i = 0; i < hits.Length; i++)
            {
                if (LayerMask.NameToLayer("UI") == hits[i].collider.gameObject.layer)
                {
                    check = true;
                }
            }
            if (!check)
            {
                isBalloonMove = true;
                balloon.AddForce(Input.mousePosition);
                hud.ArrowUISet(false, mt.position, balloon.transform.position);
                hud.ArrowRUISet(false, mt2.position, balloon.transform.position);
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
    /// 게임 시작
    /// </summary>
    public void StartGame()
    {
        // Balloon control is enabled before isStart, which turns on the clock, air drain and touch
        // polling.
        balloon.SetBalloonControll(true);
        isStart = true;
    }
    /// <summary>
    /// 일시정지
    /// </summary>
    /// <param name="_pause"></param>
    public void PauseGame(bool _pause)
    {
        isPause = _pause;
        if (isPause)
        {
            hud.ArrowDelete();
        }
        // During a time stop, SetTimeStop already froze these objects, so pausing or unpausing
        // leaves them frozen until the time stop ends.
        if (!isTimeStop)
        {
            objects = null;
            objects = GameObject.FindGameObjectsWithTag("Object");
            for (int i = 0; i < objects.Length; i++)
            {
                ObjectController oc = objects[i].GetComponent<ObjectController>();
                if (oc != null)
                {
                    oc.TimeStop(isPause);
                }
            }
            objects = null;
            objects = GameObject.FindGameObjectsWithTag("ForceArea");
            for (int i = 0; i < objects.Length; i++)
            {
                ObjectController oc = objects[i].GetComponent<ObjectController>();
                if (oc != null)
                {
                    oc.TimeStop(isPause);
                }
            }

        }
        //사운드 중지
        if (isPause)
        {
            // Stops or resumes every sound in the controller together, including the warning and
            // sona loops.
            sfx.AllStop();
        }
        else
        {
            sfx.AllPlay();
        }
        balloon.SetPause(isPause);
    }
    /// <summary>
    /// 암석 충돌 처리
    /// </summary>
    /// <param name="v"></param>
    public void DeathEvent(Vector3 v)
    {
        // A shield and the frozen, clear, death and immortal states ignore the hit.
        if (balloon.isShield || balloon._state == BalloonController.BalloonState.STATE_FROZEN || balloon._state == BalloonController.BalloonState.STATE_CLEAR
            || balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon._state == BalloonController.BalloonState.STATE_IMMORTAL)
        {
            return;
        }
        // The game does not end here. Air is zeroed, and the HUD count is lowered by the same
        // amount, so the next Update takes the game-over branch and passes deathVec to SetDeath.
        deathVec = v;
        hud.air.AddCount(-air);
        air = 0;
        hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
        hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
    }
    /// <summary>
    /// 가시 충돌 처리
    /// </summary>
    /// <param name="v"></param>
    /// <returns></returns>
    public bool DamageEvent(Vector3 v)
    {
        // Also refused while already in DAMAGE, so hits do not stack. Returns true only when
        // StartDamage ran, and the caller can act on that result.
        if (balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon._state == BalloonController.BalloonState.STATE_DAMAGE || balloon._state == BalloonController.BalloonState.STATE_CLEAR
            || balloon._state == BalloonController.BalloonState.STATE_FROZEN || balloon._state == BalloonController.BalloonState.STATE_IMMORTAL || balloon.isShield)
        {
            return false;
        }
        balloon.StartDamage(v);
        hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
        hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
        return true;
    }
    /// <summary>
    /// 얼음화
    /// </summary>
    /// <param name="t"></param>
    public bool FrozenEvent(float t)
    {
        // Refused in the same states as DeathEvent, and also while already frozen, so a freeze
        // cannot be extended. The second SetFrozen argument is true for ice here and false for
        // cement below.
        if (balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon._state == BalloonController.BalloonState.STATE_CLEAR || balloon._state == BalloonController.BalloonState.STATE_FROZEN || balloon._state == BalloonController.BalloonState.STATE_IMMORTAL || balloon.isShield)
        {
            return false;
        }
        balloon.SetFrozen(t, true);
        return true;
    }
    /// <summary>
    /// 시멘트화
    /// </summary>
    /// <param name="t"></param>
    public bool CementEvent(float t)
    {
        if (balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon._state == BalloonController.BalloonState.STATE_CLEAR || balloon._state == BalloonController.BalloonState.STATE_FROZEN || balloon._state == BalloonController.BalloonState.STATE_IMMORTAL || balloon.isShield)
        {
            return false;
        }
        balloon.SetFrozen(t, false);
        return true;
    }
    /// <summary>
    /// 부활
    /// </summary>
    public bool ContinueGame(bool isFree = false)
    {
        // A free continue gives half the normal air: 100 × 0.8 × 0.5 = 40. Every continue counts
        // in continueCount. PauseGame(false) resumes the objects, sounds and balloon that the
        // result screen paused. Always returns true.
        continueCount++;
        isStart = true;
        isGameOver = false;
        balloon.Continue();
        if (isFree)
        {
            air = Mathf.RoundToInt(Envirement.Instance.playerInfo.maxAir * Envirement.Instance.GetSelectAvatar().defaultAir * 0.5f);
        }
        else
        {
            air = Mathf.RoundToInt(Envirement.Instance.playerInfo.maxAir * Envirement.Instance.GetSelectAvatar().defaultAir);
        }
        hud.Continue();
        PauseGame(false);
        return true;
    }

    /// <summary>
    /// Clears the warning, plays the clear animation and a voice for isVoice 0 or 1; any other
    /// isVoice value plays no voice.
    /// </summary>
    IEnumerator GameClear()
    {
        if (isWarning)
        {
            isWarning = false;
            StopSFX(warning_sfx);
        }
        hud.SetWarning(false);
        balloon.ClearAnimation();
        if (Envirement.Instance.isVoice == 0)
        {
            //보이스 설정에 따른 설정
            PlaySFX(SFXController.SFXTYPE.VOICE_CLEAR, false, false);
        }
        else if (Envirement.Instance.isVoice == 1)
        {
            PlaySFX(SFXController.SFXTYPE.VOICE2_CLEAR, false, false);
        }

        // Waits 4.5 scaled seconds before pausing and showing the result.
        yield return new WaitForSeconds(4.5f);
        bgm.volume = 0.7f;
        PauseGame(true);
        // Advances the area's selected stage to the next index, clamped to the last one. With 10
        // stages, clearing stage 9 leaves 9 selected.
        Envirement.Instance.GetArea(Envirement.Instance.selectArea).selectStage = Mathf.Clamp(stage + 1, 0, Envirement.Instance.GetArea(Envirement.Instance.selectArea).stages.Count - 1);
        hud.ArrowDelete();
        hud.SetResult();

    }

    IEnumerator GameOver()
    {
        // The balloon stays in its death state for 5 scaled seconds before the game-over HUD
        // appears.
        yield return new WaitForSeconds(5f);
        bgm.volume = 0.7f;
        PauseGame(true);
        hud.ArrowDelete();
        hud.SetGameOver();
    }
    /// <summary>
    /// 산소 획득
    /// </summary>
    /// <param name="n"></param>
    public bool GetAir(int n = 1)
    {
        // Refused when dead, clear or isOil, and when air already equals maxAir. Otherwise air is
        // clamped to maxAir, and positive amounts add to the session and lifetime totals.
        if (balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon._state == BalloonController.BalloonState.STATE_CLEAR || balloon.isOil)
        {
            return false;
        }
        if (air == Envirement.Instance.playerInfo.maxAir)
        {
            return false;
        }
        air = Mathf.Clamp(air + n, 0, Envirement.Instance.playerInfo.maxAir);
        if (n > 0)
        {
            totalair += n;
            Envirement.Instance.playerInfo.allAirCount += n;
            balloon.AirEffectStart();
        }
        hud.air.AddCount(n);
        // Each collected item uses up one reservation made by IsMagnetAir, never going below zero.
        if (magnetAir > 0)
        {
            magnetAir--;
        }
        if (balloon._state != BalloonController.BalloonState.STATE_DAMAGE)
        {
            balloon.SetAnimation("balloonAirGet");
        }
        return true;
    }
    /// <summary>
    /// 물 획득
    /// </summary>
    /// <param name="n"></param>
    public bool GetWater(int n = 1)
    {
        if (balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon._state == BalloonController.BalloonState.STATE_CLEAR || balloon.isOil)
        {
            return false;
        }

        // The full-tank refusal applies only to single pickups. Larger amounts are clamped to
        // maxWater instead.
        if (water >= Envirement.Instance.playerInfo.maxWater && n == 1)
        {
            return false;
        }
        water = Mathf.Clamp(water + n, 0, Envirement.Instance.playerInfo.maxWater);
        if (n > 0)
        {
            
            totalwater += n;
            Envirement.Instance.playerInfo.allWaterCount += n;
            balloon.WaterEffectStart();

        }
        hud.water.AddCount(n);
        if (magnetWater > 0)
        {
            magnetWater--;
        }
        if (balloon._state != BalloonController.BalloonState.STATE_DAMAGE)
        {
            balloon.SetAnimation("balloonWaterGet");
        }
        return true;
    }
    /// <summary>
    /// 물 사용
    /// </summary>
    /// <param name="n"></param>
    public bool SprinkleWater(int n)
    {
        // Water is reduced without a clamp. The clear check then reads each flower's isClear as it
        // is at that moment.
        water -= n;
        hud.water.AddCount(-n);

        bool gameEnd = true;
        int count = 0;
        for (int i = 0; i < flowers.Length; i++)
        {
            if (!flowers[i].isClear)
            {
                gameEnd = false;
            }
            else
            {
                count++;
            }
        }

        // Once every flower is clear, or if there are none, the state is set to CLEAR directly and
        // isStart goes false, which stops the clock, air drain and touch steering. GameClear then
        // starts and false is returned.
        if (gameEnd)
        {
            balloon._state = BalloonController.BalloonState.STATE_CLEAR;
            hud.ArrowUISet(true, Vector3.zero, Vector3.zero);

            hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
            isStart = false;
            StartCoroutine("GameClear");
            return false;
        }

        if (balloon._state != BalloonController.BalloonState.STATE_DAMAGE)
        {
            balloon.SetAnimation("balloonFlowerGet");
        }
        return true;
    }
    /// <summary>
    /// 총합 클리어 수
    /// </summary>
    /// <returns></returns>
    public int GetMaxClear()
    {
        // Also feeds maxScore: 3 flowers give (3 − 1) × 200 times the stage multiplier.
        return flowers.Length;
    }
    /// <summary>
    /// 나랑 가장 가까운 꽃 반환
    /// </summary>
    /// <returns></returns>
    public GameObject GetNearFlower()
    {
        // Picks the nearest uncleared flower. If all are cleared, index 0 is returned. At least
        // one flower must exist for the index to be valid.
        float dis = 99999f;
        int num = 0;
        for (int i = 0; i < flowers.Length; i++)
        {
            var d = Vector3.Distance(balloon.transform.position, flowers[i].transform.position);
            if (dis > d && !flowers[i].isClear)
            {
                dis = d;
                num = i;
            }
        }

        return flowers[num].gameObject;
    }
    /// <summary>
    /// 산소 충전기
    /// </summary>
    public void AirCharger(int count, int itemslot = -1)
    {
        // Fractional ability values are truncated, so 2.7 adds 2. itemslot -1 applies the charger
        // directly. Any other slot applies it only if PutItem succeeds for that slot, and the
        // lifetime counter rises only when the effect is applied.
        count += (int)addAircharger;
        if (itemslot == -1)
        {
            Envirement.Instance.playerInfo.allChargerCount += 1;
            air = Mathf.Clamp(air + count, 0, Envirement.Instance.playerInfo.maxAir);
            hud.air.AddCount(count);
            balloon.GetChargerAir(count);
        }
        else
        {
            if (Envirement.Instance.playerInfo.PutItem(Envirement.ItemInfo.AIR_CHARGER, itemslot))
            {
                Envirement.Instance.playerInfo.allChargerCount += 1;
                air = Mathf.Clamp(air + count, 0, Envirement.Instance.playerInfo.maxAir);
                hud.air.AddCount(count);
                balloon.GetChargerAir(count);
            }
        }
    }
    /// <summary>
    /// 가속기
    /// </summary>
    /// <param name="t"></param>
    public void SpeedUp(float t, int itemslot = -1)
    {
        // Same pattern as AirCharger: the ability bonus extends the duration, and a slot use
        // applies only if PutItem succeeds.
        t += addSpeedup;
        if (itemslot == -1)
        {
            Envirement.Instance.playerInfo.allBoosterCount += 1;
            balloon.GetSpeedUp(t);
        }
        else
        {
            if (Envirement.Instance.playerInfo.PutItem(Envirement.ItemInfo.BOOSTER, itemslot))
            {
                Envirement.Instance.playerInfo.allBoosterCount += 1;
                balloon.GetSpeedUp(t);
            }
        }
    }
    /// <summary>
    /// 보호막
    /// </summary>
    public void Shield(float t, int itemslot = -1)
    {
        // The ability bonus extends the shield time. While the shield is up, DeathEvent,
        // DamageEvent, FrozenEvent and CementEvent all return early.
        t += addShield;
        if (itemslot == -1)
        {
            Envirement.Instance.playerInfo.allShieldCount += 1;
            balloon.GetShield(t);
        }
        else
        {
            if (Envirement.Instance.playerInfo.PutItem(Envirement.ItemInfo.SHIELD, itemslot))
            {
                Envirement.Instance.playerInfo.allShieldCount += 1;
                balloon.GetShield(t);
            }
        }
    }


    /// <summary>
    /// 자석
    /// </summary>
    /// <param name="t"></param>
    public void Magnet(float t, int itemslot = -1)
    {
        t += addMagnetic;
        // Reservations are reset at the start of each call, even when PutItem fails for the slot.
        magnetWater = 0;
        magnetAir = 0;
        if (itemslot == -1)
        {
            Envirement.Instance.playerInfo.allMagnetCount += 1;
            balloon.GetMagnet(t);
        }
        else
        {
            if (Envirement.Instance.playerInfo.PutItem(Envirement.ItemInfo.MAGNET, itemslot))
            {
                Envirement.Instance.playerInfo.allMagnetCount += 1;
                balloon.GetMagnet(t);
            }
        }
    }

    /// <summary>
    /// 자석으로 산소 획득하려 할 때, 개수에 따라 효과를 처리하고 true, false 리턴
    /// </summary>
    public bool IsMagnetAir(GameObject obj)
    {
        // Counts items already in flight. With air 97, two reserved and maxAir 100, the sum is 97
        // + 2 + 1 = 100, so the item is reserved. The next call gives 101, so FullAir runs on the
        // item and false is returned.
        if (air + magnetAir + 1 > Envirement.Instance.playerInfo.maxAir)
        {
            obj.GetComponent<AirItem>().FullAir();
            return false;
        }
        magnetAir++;
        return true;
    }
    /// <summary>
    /// 자석으로 물 획득하려 할 때, 개수에 따라 효과를 처리하고 true, false 리턴
    /// </summary>
    public bool IsMagnetWater(GameObject obj)
    {
        // Same reservation rule as IsMagnetAir, against maxWater and magnetWater.
        if (water + magnetWater + 1 > Envirement.Instance.playerInfo.maxWater)
        {
            obj.GetComponent<WaterItem>().FullWater();
            return false;
        }
        magnetWater++;
        return true;
    }
    /// <summary>
    /// 시간이 멈춰야 할 때 true
    /// </summary>
    /// <param name="b"></param>
    public void SetTimeStop(bool b)
    {
        // The lifetime counter rises on every call, whether stopping or resuming.
        Envirement.Instance.playerInfo.allTimestopCount += 1;
        // Set before the loops so PauseGame sees it and leaves these objects alone during the
        // stop.
        isTimeStop = b;
        objects = null;
        objects = GameObject.FindGameObjectsWithTag("Object");
        for (int i = 0; i < objects.Length; i++)
        {
            ObjectController oc = objects[i].GetComponent<ObjectController>();
            if (oc != null)
            {
                oc.TimeStop(b);
            }
        }
        objects = null;
        objects = GameObject.FindGameObjectsWithTag("ForceArea");
        for (int i = 0; i < objects.Length; i++)
        {
            ObjectController oc = objects[i].GetComponent<ObjectController>();
            if (oc != null)
            {
                oc.TimeStop(b);
            }
        }
    }
    /// <summary>
    /// 시간 정지
    /// </summary>
    /// <param name="t"></param>
    public void TimeStop(float t, int itemslot = -1)
    {
        // Only the ability bonus and slot check are handled here; the count is kept in
        // SetTimeStop.
        t += addTimestop;
        if (itemslot == -1)
        {
            balloon.GetTimeStop(t);
        }
        else
        {
            if (Envirement.Instance.playerInfo.PutItem(Envirement.ItemInfo.TIMESTOP, itemslot))
            {
                balloon.GetTimeStop(t);
            }
        }
    }
    /// <summary>
    /// 레이더
    /// </summary>
    /// <param name="t"></param>
    public void Radar(float t, int itemslot = -1)
    {
        t += addRadar;
        if (itemslot == -1)
        {
            Envirement.Instance.playerInfo.allCompassCount += 1;
            balloon.GetRadar(t);
        }
        else
        {
            if (Envirement.Instance.playerInfo.PutItem(Envirement.ItemInfo.RADAR, itemslot))
            {
                Envirement.Instance.playerInfo.allCompassCount += 1;
                balloon.GetRadar(t);
            }
        }
    }
    /// <summary>
    /// 보석 획득
    /// </summary>
    public void GetGem(int n)
    {
        // Gems go straight to the HUD, and nothing here stores them.
        hud.AddGem(n);
    }

    /// <summary>
    /// Accumulated only through AddBonusGem and read only through this getter.
    /// </summary>
    public int GetBonusGem() { return bonusGem; }
    public void AddBonusGem(int n)
    {
        bonusGem += n;
    }
    /// <summary>
    /// 카메라 줌 아웃
    /// </summary>
    public void CamZoom()
    {
        StartCoroutine("CameraZoomout");
    }
    /// <summary>
    /// Moves back 5 units per second until z passes camZ − 5, which takes about one second. It
    /// holds for camTimer unpaused seconds, then returns at the same speed. Pausing halts each
    /// phase. The last step is not snapped, so z ends within one frame's step past camZ.
    /// </summary>
    IEnumerator CameraZoomout()
    {
        if (!isCamMove)
        {
            isCamMove = true;
            Vector3 camPos = Camera.main.transform.localPosition;
            while (Camera.main.transform.localPosition.z > camZ - 5f)
            {
                if (!isPause)
                {
                    camPos.z -= 5f * Time.deltaTime;
                    Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, camPos.z);
                }
                yield return new WaitForEndOfFrame();
            }
            bool camWait = true;
            float camTime = 0f;
            while (camWait)
            {
                if (!isPause)
                {
                    camTime += Time.deltaTime;
                    if (camTime > camTimer)
                    {
                        camWait = false;
                    }
                }
                yield return new WaitForEndOfFrame();
            }
            camPos = Camera.main.transform.localPosition;
            while (Camera.main.transform.localPosition.z < camZ)
            {
                if (!isPause)
                {
                    camPos.z += 5f * Time.deltaTime;
                    Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, camPos.z);
                }
                yield return new WaitForEndOfFrame();
            }
            isCamMove = false;
        }
        yield break;
    }
    public void ShakeCamera(bool b)
    {
        if (b)
        {
            camSheke = true;
            // Each call with true starts another shake coroutine. All running ones stop on the
            // same flag.
            StartCoroutine(CameraShake());
        }
        else
        {
            camSheke = false;
        }
    }
    /// <summary>
    /// Swings the camera parent left and right by a random 0.2–0.3 every 0.03 s. After the flag
    /// clears, ten more swings shrink by 0.9 each, down to about 0.35 of the last power, and then
    /// the parent returns to the origin.
    /// </summary>
    IEnumerator CameraShake()
    {
        float power = 0;
        Vector3 vec = Vector3.right;
        while (camSheke)
        {
            power = UnityEngine.Random.Range(0.2f, 0.3f);
            cameraParent.transform.localPosition = vec * power;
            vec *= -1;
            yield return new WaitForSeconds(0.03f);
        }
        for (int i = 0; i < 10; i++)
        {
            cameraParent.transform.localPosition = vec * power;
            vec *= -1;
            power *= 0.9f;
            yield return new WaitForSeconds(0.03f);
        }
        cameraParent.transform.localPosition = Vector3.zero;
    }
    /// <summary>
    /// 풍선 이동
    /// </summary>
    /// <param name="v"></param>
    public void BalloonMove(Vector3 v)
    {
        // isWarp is set before the position is written, so the balloon can tell this jump apart
        // from normal movement.
        balloon.isWarp = true;
        balloon.transform.position = v;
    }
    /// <summary>
    /// 화살표 HUD 이펙트
    /// </summary>
    /// <param name="v"></param>
    public void SetFlowerEffect(Vector3 v)
    {
        hud.SetFlowerEffect(v);
    }

    /// <summary>
    /// 효과음 실행
    /// </summary>
    /// <param name="clip"></param>
    public void PlaySFX(AudioClip clip, bool isLoop = false, bool isOverlap = true)
    {
        // Looping clips ignore isOverlap. Both paths pass 0 as the final argument to the sound
        // controller.
        if (isLoop)
        {
            sfx.PlayLoop(clip, 0f);
        }
        else
        {
            sfx.PlayOneShot(clip, isOverlap, 0f);
        }
    }
    /// <summary>
    /// Same routing as the clip overload, but by SFXTYPE, which GameClear uses for the voice lines.
    /// </summary>
    public void PlaySFX(SFXController.SFXTYPE t, bool isLoop = false, bool isOverlap = true)
    {
        if (isLoop)
        {
            sfx.PlayLoop(t, 0f);
        }
        else
        {
            sfx.PlayOneShot(t, isOverlap, 0f);
        }
    }

    /// <summary>
    /// Used to end the warning and sona loops started with isLoop true.
    /// </summary>
    public void StopSFX(AudioClip clip)
    {
        sfx.StopSFX(clip);
    }
}
