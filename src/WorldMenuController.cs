/*
 * Runs the world-map scene: Start reads the shared Envirement singleton to set up the island
 * buttons, restores the menu music position, centres the map on the stored area and picks at most
 * one startup popup, while the OpenWorldMap coroutine shows the entry loading screen and, for a
 * new player, the tutorial. Each frame, Update handles Escape navigation, follows the BGM toggle
 * and runs InputTouchEvent, which pans moveObject with a drag that keeps coasting after release.
 * SelectArea, NextArea and PrevArea move the map, the character and the mission balloon to an
 * island, and they set isClickMove, which blocks touch panning until the drag controller stops
 * moving. The public button handlers instantiate prefabs from Resources under fixed parent
 * objects. The scene-exit coroutines pop the WORLD focus that Start pushed, fade in the loading
 * overlay and then load the next scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//-------------
//  WorldMenu
//-------------
public class WorldMenuController : MonoBehaviour
{
    /// <summary>
    /// Cached in Start; nearly every method reads it, so none of them may run before Start.
    /// </summary>
    private Envirement _envr;
    /// <summary>
    /// UISprite on the object tagged "Canvas"; InputTouchEvent uses its width to convert
    /// screen-pixel drags into UI units.
    /// </summary>
    private UISprite canvas;
    /// <summary>
    /// Map container that pans; its limits are set in Start, InputTouchEvent feeds it drag offsets,
    /// and area selection moves it to minus an island's local position so that island is centred.
    /// </summary>
    [SerializeField] private DragController moveObject;
    [SerializeField] private GameObject character;
    /// <summary>
    /// One button per island, indexed like Envirement's areas; entries at or beyond maxArea are
    /// initialised with the same arguments as an open, cleared area.
    /// </summary>
    [SerializeField] private List<IslandButton> charPosList = new List<IslandButton>();
    [SerializeField] private GameObject achiButton;
    // Missions
    [SerializeField] private GameObject missionBalloon;
    [SerializeField] private GameObject exitButton;
    [SerializeField] private GameObject questButton;
    [SerializeField] private UISprite questIcon;
    
    /// <summary>
    /// Mouse position at the moment the press started; drag offsets are measured from it.
    /// </summary>
    private Vector3 start_vec = Vector3.zero;
    /// <summary>
    /// Accumulated pan offset in canvas units that is passed to Draging; it keeps growing during
    /// the coasting phase and is reset when that phase ends.
    /// </summary>
    private Vector3 move_vec = Vector3.zero;
    /// <summary>
    /// Mouse position sampled during a drag; on release it becomes a clamped per-sample velocity
    /// that drives the coasting.
    /// </summary>
    private Vector3 prev_vec = Vector3.zero;

    /// <summary>
    /// True while a press that began only on TouchInput colliders is being tracked, including the
    /// coasting after release.
    /// </summary>
    private bool isinput = false;
    /// <summary>
    /// Counts frames while the button is held, then holds an angle in radians that eases the
    /// coasting after release.
    /// </summary>
    private float slicetime = 0;

    /// <summary>
    /// Index into charPosList of the island currently shown.
    /// </summary>
    public int selectArea = 0;
    /// <summary>
    /// Set by area selection; while it is set, InputTouchEvent ignores input and NextArea/PrevArea
    /// do nothing, until moveObject reports it is no longer dragging.
    /// </summary>
    public bool isClickMove = false;

    /// <summary>
    /// This object's AudioSource; its playback time is saved in OnDestroy and restored in Start, so
    /// the menu music continues across scene loads.
    /// </summary>
    private AudioSource bgmAudio = null;

	
    /// <summary>
    /// Overlay faded in by the scene-exit coroutines before the next scene loads.
    /// </summary>
    [SerializeField]
    private GameObject loading;
    /// <summary>
    /// Entry loading screen shown for 1.5 seconds by OpenWorldMap; Escape is ignored while it is
    /// active.
    /// </summary>
    [SerializeField]
    private GameObject loading2;

    /// <summary>
    /// Parents for the instantiated menu prefabs; each instance is reparented here and its local
    /// scale is reset to one.
    /// </summary>
    [SerializeField] private GameObject store_parent;
    [SerializeField] private GameObject myballoon_parent;
    [SerializeField] private GameObject costume_parent;
    [SerializeField] private GameObject passport_parent;
    [SerializeField] private GameObject dutyfree_parent;
    [SerializeField] private GameObject unlock_parent;
    [SerializeField] private GameObject mission_parent;
    [SerializeField] private GameObject quest_parent;
    [SerializeField] private GameObject fortune_parent;
    /// <summary>
    /// Parent for generic popups, the exit prompt, the option menu and the indicator.
    /// </summary>
    public GameObject popup_parent;

    // Tutorial
    [SerializeField] private TutorialTextEditer tutorial;
    /// <summary>
    /// First and second page of the help overlay shown on the first visit; Escape or
    /// CloseHelp1/CloseHelp2 step through them in order.
    /// </summary>
    [SerializeField] private GameObject helperObject1;
    [SerializeField] private GameObject helperObject2;
    /// <summary>
    /// Labels on the help overlay, filled from area 0's star count and its cleared/total stages;
    /// either may be null.
    /// </summary>
    [SerializeField] private UILabel help_star;
    [SerializeField] private UILabel help_stage;
    [SerializeField] private AudioClip tutorialClip;

    [SerializeField] private GameObject btn_record;
    /// <summary>
    /// May be null; every use checks it first.
    /// </summary>
    [SerializeField] private NaNooController noticeObject;

    // indicator 
    private GameObject indicator = null;

    // Use this for initialization
    void Start()
    {
        // The focus stack is cleared and WORLD pushed, because Update's Escape handling acts only
        // while WORLD is on top, and the exit coroutines pop it again.
        _envr = Envirement.Instance;
        _envr.FocusClear();
        _envr.PushFocus(Envirement.Focus.WORLD);

        canvas = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UISprite>();
        // Gem and heart controllers and their info panels are also re-initialised in
        // OnApplicationFocus.
        GetComponent<GemController>().Init();
        GetComponent<HeartController>().Init();

        geminfo.Init();
        heartinfo.Init();

        // Example: with maxArea 5 and 7 buttons, buttons 0–4 reflect their area's open and clear
        // state, and buttons 5 and 6 get Init(false, true, i).
        for (int i = 0; i < charPosList.Count; i++)
        {
            if (i < _envr.maxArea)
            {
                charPosList[i].Init(!_envr.GetArea(i).isOpen, _envr.GetArea(i).isClear, i);
            }
            else
            {
                charPosList[i].Init(false, true, i);
            }
        }
        bgmAudio = GetComponent<AudioSource>();
        // Zero means no saved position, so playback starts from the beginning.
        if (_envr.manuBGMTimer != 0) bgmAudio.time = _envr.manuBGMTimer;

        moveObject.SetHorision(true);
        moveObject.SetVertical(true);
        // Pan bounds given to the drag controller: x from -1280 to 0, y from -800 to 800.
        moveObject.SetMinMax(new Vector3(-1280, -800, 0), new Vector3(0.0f, 800, 0));
        // The balloon is reparented to the map container so it pans with the islands; MissionOpen
        // positions it in that container's local space.
        missionBalloon.transform.parent = moveObject.transform;
        character.GetComponent<PlayButtonController>().Init(Vector3.zero);


        // Snaps to the stored area without animation, because isMove is false.
        SelectArea(_envr.selectArea, false);

        // Runs concurrently; Start continues past this line at once, so the popups below are
        // chosen before the loading screen closes.
        StartCoroutine(OpenWorldMap());

        SetQuestButton();

        // When isHack is set, a localized error popup is shown whose OK button calls GameQuit, and
        // the return skips the rest of Start, including the startup popups and the achievement and
        // record button setup.
        if (Envirement.Instance.isHack)
        {
            GameObject comoFly = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject) as GameObject;
            comoFly.transform.parent = popup_parent.transform;
            comoFly.transform.localScale = Vector3.one;

            // The language code picks the message text; any unrecognised code falls through to
            // English.
            if (Envirement.Instance.languege == "kor")
            {
                comoFly.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "프로그램 변조가 감지되어\n게임을 종료합니다.", "경고", string.Empty, true);
            }
            else if (Envirement.Instance.languege == "jap")
            {
                comoFly.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "プログラムの変調が感知されたため、ゲームを終了します。", "警告", string.Empty, true);
            }
            else if (Envirement.Instance.languege == "chitrad")
            {
                comoFly.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "程序發現異常遊戲中斷。", "警告", string.Empty, true);
            }
            else if (Envirement.Instance.languege == "chisimp")
            {
                comoFly.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "程序发现异常游戏中断。", "警告", string.Empty, true);
            }
            else if (Envirement.Instance.languege == "frn")
            {
                comoFly.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Manipulation du programme détectée, se terminant le jeu.", "Avertissement", string.Empty, true);
            }
            else if (Envirement.Instance.languege == "ger")
            {
                comoFly.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Programm-Manipulation erkannt, das Spiel wird beendet.", "Achtung", string.Empty, true);
            }
            else if (Envirement.Instance.languege == "ital")
            {
                comoFly.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Manipolazione del programma rilevata.", "Avvertimento", string.Empty, true);
            }
            else if (Envirement.Instance.languege == "por")
            {
                comoFly.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Manipulação do programa detectada, terminando o jogo.", "Atenção", string.Empty, true);
            }
            else if (Envirement.Instance.languege == "span")
            {
                comoFly.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Detectada una manipulación del programa, final del juego.", "Atención", string.Empty, true);
            }
            else if (Envirement.Instance.languege == "rus")
            {
                comoFly.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Обнаружена манипуляция с программой, игра прекращается.", "Внимание ", string.Empty, true);
            }
            else
            {
                comoFly.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Program manipulation detected, ending the game.", "Warning", string.Empty, true);
            }

            // The OK handler is named by string, so GameQuit must keep that exact name.
            comoFly.GetComponent<PopupController>().SetOKEvent(gameObject, "GameQuit");
            return;
        }
        else
        {
            // Startup popups are skipped while TutorialState is 0; on a first visit OpenWorldMap
            // raises the state only after this check has already run.
            if (_envr.playerInfo.TutorialState >= 1)
            {
                // The fortune cookie reward is independent of the chain below, and its flag is
                // cleared so it appears once.
                if (_envr.playerInfo.isDailyReward)
                {
                    _envr.playerInfo.isDailyReward = false;
                    GameObject FortuneCookie = Instantiate(Resources.Load("Game/UI/FortuneCookie", typeof(GameObject)) as GameObject) as GameObject;
                    FortuneCookie.transform.parent = fortune_parent.transform;
                    FortuneCookie.transform.localScale = Vector3.one;
                }

                // This else-if chain shows at most one item per entry, in priority order:
                // first-visit help, warning popup, duty-free ad, notice, then ticket ad.
                if (_envr.playerInfo.HelperWorld == 0)
                {
                    if (help_star != null)
                    {
                        help_star.text = _envr.GetArea(0).GetAreaStar().ToString();
                    }
                    if (help_stage != null)
                    {
                        // Example: 3 cleared stages out of 10 in area 0 gives "3/10".
                        help_stage.text = string.Format("{0}/{1}", _envr.GetArea(0).GetAreaClearStage(), _envr.GetArea(0).stages.Count).ToString();
                    }

                    // HelperWorld is set to 1 so the help overlay appears only once.
                    _envr.playerInfo.HelperWorld = 1;
                    helperObject1.SetActive(true);
                    helperObject2.SetActive(false);
                    // The mission balloon stays hidden until CloseHelp2 shows it again.
                    missionBalloon.SetActive(false);
                }
                else if (_envr.isPopupWarning)
                {
                    GameObject r = Instantiate(Resources.Load("Game/UI/popup_warning", typeof(GameObject)) as GameObject) as GameObject;
                    r.transform.parent = popup_parent.transform;
                    r.transform.localScale = Vector3.one;
                    _envr.isPopupWarning = false;
                }
                else if (_envr.isGameOn && _envr.isPopupAd1)
                {
                    // Clearing isGameOn means no further ad, notice or ticket popup shows on later
                    // entries until isGameOn is set true again.
                    _envr.isGameOn = false;

                    GameObject r = Instantiate(Resources.Load("Game/UI/PopupAD_dutyfree", typeof(GameObject)) as GameObject) as GameObject;
                    r.transform.parent = popup_parent.transform;
                    r.transform.localScale = Vector3.one;
                }
                else if (_envr.isGameOn && noticeObject != null && _envr.isNotice1)
                {
                    _envr.isGameOn = false;
                    noticeObject.PostNotice();
                }
                else
                {
                    // Counts the areas already open; the ticket ad is only offered while at least
                    // one area is still locked, for example with 4 of 6 areas open.
                    int openArea = 0;
                    for (int i = 0; i < _envr.maxArea; i++)
                    {
                        if (_envr.GetArea(i).isOpen)
                            openArea++;
                    }

                    if (_envr.isGameOn && _envr.playerInfo.mileage >= 30 && _envr.isPopupTicket && openArea < _envr.maxArea)
                    {
                        _envr.isGameOn = false;
                        GameObject r = Instantiate(Resources.Load("Game/UI/PopupAD_ticket", typeof(GameObject)) as GameObject) as GameObject;
                        r.transform.parent = popup_parent.transform;
                        r.transform.localScale = Vector3.one;
                    }
                }
            }
        }

        achiButton.SetActive(true);

        // Achievement progress is reported only when logged in: cleared stages are summed over
        // every area (for example 10, 4 and 0 give 14), and the world achievement needs more than
        // one open area.
        if (SocialController.Instance.isLogin)
        {
            int sum = 0;
            int openArea = 0;
            for (int i = 0; i < Envirement.Instance.maxArea; i++)
            {
                if (Envirement.Instance.GetArea(i).isOpen)
                    openArea++;

                sum += Envirement.Instance.GetArea(i).GetAreaClearStage();
            }

            if(openArea > 1)
                SocialController.Instance.SetAchivWorld();

            SocialController.Instance.SetAchivStage(sum);
            SocialController.Instance.SetAchivStar(Envirement.Instance.GetAllStar());
            SocialController.Instance.SetAchivAds(Envirement.Instance.playerInfo.adsCount);
            SocialController.Instance.SetAchivMission(Envirement.Instance.playerInfo.missionCount);
        }

        // Without a login, both social buttons are hidden, overriding the SetActive(true) above.
        if (!SocialController.Instance.isLogin)
        {
            btn_record.SetActive(false);
            achiButton.SetActive(false);
        }
    }

    /// <summary>
    /// Invoked by name from the popup's OK event set in Start.
    /// </summary>
    void GameQuit()
    {
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {
        // The frame-rate cap is reapplied on every frame.
        Application.targetFrameRate = 60;
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape acts only when the world map has focus and neither the tutorial nor the entry
            // loading screen is showing; it closes help pages in order, otherwise it opens the
            // exit prompt.
            if (_envr.isFocus == Envirement.Focus.WORLD && !tutorial.gameObject.activeSelf && !loading2.activeSelf)
            {
                if (helperObject1.activeSelf)
                {
                    CloseHelp1();
                }
                else if (helperObject2.activeSelf)
                {
                    CloseHelp2();
                }
                else
                {
                    Exit();
                }
            }
        }

        // The notice result is polled each frame, and the flag is reset so the notice window is
        // activated only once per result.
        if (noticeObject != null && _envr.isNotice1 && noticeObject.isGetNotice)
        {
            noticeObject.noticeObj.SetActive(true);
            noticeObject.isGetNotice = false;
        }

        if (_envr != null)
        {
            // Music follows the isBGM toggle; stopping it also clears the saved time, so the next
            // play starts from the beginning.
            if (_envr.isBGM && !bgmAudio.isPlaying)
            {
                bgmAudio.Play();
            }

            if (!_envr.isBGM && bgmAudio.isPlaying)
            {
                bgmAudio.Stop();
                _envr.manuBGMTimer = 0;
            }
        }

        InputTouchEvent();
    }

    void OnDestroy()
    {
        // 창이 꺼질때. 
        if (null != bgmAudio)
        {
            // Saves the music position for Start to restore on the next visit.
            _envr.manuBGMTimer = bgmAudio.time;
        }
    }

    void OnApplicationFocus(bool focus)
    {
        // On regaining focus, gem and heart state are re-initialised exactly as in Start.
        if (focus)
        {
            GetComponent<GemController>().Init();
            GetComponent<HeartController>().Init();

            geminfo.Init();
            heartinfo.Init();
        }
    }

    void InputTouchEvent()
    {
        Camera _cam = UICamera.mainCamera;

        // After an area selection, input is ignored while moveObject is still moving; the first
        // frame after it stops only clears the flag, and tracking resumes on the next frame.
        if (!moveObject.isdrag && isClickMove)
        {
            isClickMove = false;
            return;
        }

        if (isClickMove)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // A press is accepted only if the ray hits something and every hit collider is tagged
            // TouchInput; any other collider under the pointer cancels tracking.
            RaycastHit[] hit = Physics.RaycastAll(_cam.ScreenPointToRay(Input.mousePosition));
            if(hit.Length == 0){
                isinput = false;
                return;
            }
            for(int i = 0 ; i < hit.Length ; ++i){
                if(hit[i].collider.tag.Equals("TouchInput") == false){
                    isinput = false;
                    return;
                }

            }
            // The start point is recorded and the drag controller is told a drag began.
            start_vec = Input.mousePosition;
            prev_vec = start_vec;
            isinput = true;
            slicetime = 0;

            moveObject.DragStart();
        }
        else if (Input.GetMouseButton(0))
        {
            if (isinput == false)
                return;

            // prev_vec is resampled every second held frame, so on release it holds the position
            // from one or two frames earlier.
            slicetime += 1;
            if (slicetime > 1)
            {
                prev_vec = Input.mousePosition;
                slicetime = 0;
            }

            // Offset from the start is scaled to canvas units; for example, a canvas 1280 wide on
            // a 1920-pixel screen turns a 300-pixel drag into 200.
            move_vec = Input.mousePosition - start_vec;
            move_vec *= canvas.width / (float)Screen.width;
            moveObject.Draging(move_vec);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (isinput == false)
                return;

            // Release velocity is the movement since the last sample, clamped to ±30 on each axis
            // with z zeroed; slicetime is reset to begin coasting.
            prev_vec = Input.mousePosition - prev_vec;
            prev_vec.x = Mathf.Clamp(prev_vec.x, -30, 30);
            prev_vec.y = Mathf.Clamp(prev_vec.y, -30, 30);
            prev_vec.z = 0;
            slicetime = 0;
        }
        else
        {
            if (isinput == false)
                return;

            // While coasting, slicetime rises by π/2 per second and each frame adds prev_vec*(1 -
            // sin(slicetime)), so the step fades from full velocity to zero over about one second;
            // for velocity (30,0), after 0.5 s the step is about 8.8.
            slicetime += Time.deltaTime * Mathf.PI * 0.5f;
            move_vec += Vector3.Lerp(prev_vec, Vector3.zero, Mathf.Sin(slicetime));
            moveObject.Draging(move_vec);

            // Once the quarter turn is reached, coasting ends and the offset is cleared for the
            // next drag.
            if (slicetime > Mathf.PI * 0.5f)
            {
                isinput = false;
                move_vec = Vector3.zero;
            }
        }
    }


    // 세계지도로 들어왔을때 재생되는 코딩
    IEnumerator OpenWorldMap()
    {
        // 로딩 스크린을 열자.
        loading2.SetActive(true);

        // 로딩 스크린을 닫자.
        yield return new WaitForSeconds(1.5f); 
        
        // The entry loading screen is closed after a fixed 1.5 seconds.
        loading2.SetActive(false);

        // 튜토리얼 과정이다.
        if (_envr.playerInfo.TutorialState == 0)
        {
            // Raising the state to 1 means the tutorial runs only once.
            _envr.playerInfo.TutorialState = 1;

            tutorial.gameObject.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            tutorial.ticket.SetActive(true);
            // The tutorial jingle plays one second before the first text appears.
            GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(tutorialClip, true, 0.0f);
            yield return new WaitForSeconds(1);
            // TutorialStep1 shows the first text and chains the next steps through
            // tutorial.SetEvent.
            TutorialStep1();
        }
    }

    // 세계지도를 나갔을때 재생되는 코딩
    IEnumerator CloseWorldMap()
    {
        // The WORLD focus is popped so Escape stops acting on this scene while it fades out.
        _envr.PopFocus();

        loading.SetActive(true);
        loading.GetComponent<TweenAlpha>().PlayForward();
        // Waits 2 seconds for the overlay fade before loading the main menu.
        yield return new WaitForSeconds(2);
        SceneManager.LoadSceneAsync("MainMenu");
    }

    /// <summary>
    /// Refreshes the button if the area is now open and moves the character there; info panels are
    /// shown only on selectArea and hidden on every other island.
    /// </summary>
    public void OpenArea(int _area)
    {
        if (_envr.GetArea(_area).isOpen)
        {
            charPosList[_area].Init(false, _envr.GetArea(_area).isClear, _area);
        }
        character.transform.position = charPosList[_area].CharPos.position;
        for (int i = 0; i < charPosList.Count; i++)
        {
            if (i != selectArea)
            {
                if (charPosList[i].infoObj != null)
                {
                    charPosList[i].infoObj.SetActive(false);
                }
            }
            else
            {
                if (charPosList[i].infoObj != null)
                {
                    charPosList[i].infoObj.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Plays the click sound and opens the exit prompt under popup_parent; the menu openers below
    /// follow this same pattern.
    /// </summary>
    public void Exit()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true);

        GameObject r = Instantiate(Resources.Load("Game/UI/Exit", typeof(GameObject)) as GameObject) as GameObject;
        r.transform.parent = popup_parent.transform;
        r.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// A new store instance is created on every call.
    /// </summary>
    public void Store()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true);

        GameObject r = Instantiate(Resources.Load("Game/UI/ItemStore", typeof(GameObject)) as GameObject) as GameObject;
        r.transform.parent = store_parent.transform;
        r.transform.localScale = Vector3.one;
    }

    public void Passport()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true);

        GameObject r = Instantiate(Resources.Load("Game/UI/Passport", typeof(GameObject)) as GameObject) as GameObject;
        r.transform.parent = passport_parent.transform;
        r.transform.localScale = Vector3.one;
    }

    public void MyBalloon()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true);

        GameObject r = Instantiate(Resources.Load("Game/UI/MyBalloon", typeof(GameObject)) as GameObject) as GameObject;
        r.transform.parent = myballoon_parent.transform;
        r.transform.localScale = Vector3.one;
    }

    public void Costume()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true);

        GameObject r = Instantiate(Resources.Load("Game/UI/Costume", typeof(GameObject)) as GameObject) as GameObject;
        r.transform.parent = costume_parent.transform;
        r.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Returns the new controller so callers can act on it; the page and costume page are passed to
    /// its Init.
    /// </summary>
    public DutyFreeController DutyFree(DutyFreeController.Page p = DutyFreeController.Page.MAIN, int costumePage = 0)
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true);

        GameObject r = Instantiate(Resources.Load("Game/UI/DutyFree", typeof(GameObject)) as GameObject) as GameObject;
        r.transform.parent = dutyfree_parent.transform;
        r.transform.localScale = Vector3.one;
        r.GetComponent<DutyFreeController>().Init(p, costumePage);

        return r.GetComponent<DutyFreeController>();
    }

    /// <summary>
    /// Same as DutyFree but always starts on costume page 0 and returns nothing.
    /// </summary>
    public void DutyFree2(DutyFreeController.Page p = DutyFreeController.Page.MAIN)
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true);

        GameObject r = Instantiate(Resources.Load("Game/UI/DutyFree", typeof(GameObject)) as GameObject) as GameObject;
        r.transform.parent = dutyfree_parent.transform;
        r.transform.localScale = Vector3.one;
        r.GetComponent<DutyFreeController>().Init(p, 0);
    }

    public void Option()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true);

        GameObject r = Instantiate(Resources.Load("Game/UI/Option", typeof(GameObject)) as GameObject) as GameObject;
        r.transform.parent = popup_parent.transform;
        r.transform.localScale = Vector3.one;
    }

    public void Quest()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true);
        GameObject r = Instantiate(Resources.Load("Game/UI/Quest", typeof(GameObject)) as GameObject) as GameObject;
        r.transform.parent = quest_parent.transform;
        r.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// The quest button is shown when any quest counter reaches its threshold (5, 5 or 10) while
    /// that quest is not cleared; the icon is then full white, otherwise black at 0.6 alpha.
    /// </summary>
    public void SetQuestButton()
    {
        if( (_envr.playerInfo.isQuest1Count >= 5 && !_envr.playerInfo.isQuest1Clear) ||
            (_envr.playerInfo.isQuest2Count >= 5 && !_envr.playerInfo.isQuest2Clear) ||
            (_envr.playerInfo.isQuest3Count >= 10 && !_envr.playerInfo.isQuest3Clear) )
        {
            questButton.SetActive(true);
            questIcon.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }
        else
        {
            questButton.SetActive(false);
            questIcon.color = new Color(0, 0, 0, 0.6f);
        }
    }
    
    /// <summary>
    /// Shows the indicator for one second while the leaderboard opens.
    /// </summary>
    public void Record()
    {
        SetIndicator(true, 1);
        SocialController.Instance.OpenLeaderboard();
    }

    public void Achievement()
    {
        SetIndicator(true, 1);
        SocialController.Instance.OpenAchiv();
    }

    public void Mission()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true);

        GameObject r = Instantiate(Resources.Load("Game/UI/Mission", typeof(GameObject)) as GameObject) as GameObject;
        r.transform.parent = mission_parent.transform;
        r.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// The coroutine is started by name, so it must keep the name StartMission.
    /// </summary>
    public void PlayMission()
    {
        StartCoroutine("StartMission");
    }

    /// <summary>
    /// Places the balloon 310 right and 100 up from the island in map-local space and replays its
    /// fade; it completes within a single step.
    /// </summary>
    IEnumerator MissionOpen(Vector3 v)
    {
        missionBalloon.transform.localPosition = v + new Vector3(310, 100, 0);
        missionBalloon.GetComponent<TweenAlpha>().ResetToBeginning() ;
        missionBalloon.GetComponent<TweenAlpha>().PlayForward() ;
        
        yield break;
    }

    /// <summary>
    /// Pops focus, fades in the overlay, then stores the target scene name in Envirement before
    /// loading the Loading scene.
    /// </summary>
    IEnumerator StartMission()
    {
        _envr.PopFocus();

        loading.SetActive(true);
        loading.GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(1.5f);
        _envr.nextSceneName = string.Format("InfinityFly_build");
        SceneManager.LoadSceneAsync("Loading");
    }

    /// <summary>
    /// Opens the unlock prefab only when the selected area exists and is still locked.
    /// </summary>
    public void OpenUnlock()
    {
        if (_envr.GetArea(_envr.selectArea)==null)
            return;

        if (_envr.GetArea(_envr.selectArea).isOpen )
        {
            return;
        }

        GameObject r = Instantiate(Resources.Load("Game/UI/Unlock", typeof(GameObject)) as GameObject) as GameObject;
        r.transform.parent = unlock_parent.transform;
        r.transform.localScale = Vector3.one;
        r.GetComponent<UnLockController>().Init();
    }

    /// <summary>
    /// When b is true, the indicator is created once, reused, and re-initialised with the given
    /// duration (5 seconds by default); when b is false, it is closed if it exists.
    /// </summary>
    public void SetIndicator(bool b, float sec=5)
    {
        if (b)
        {
            if (indicator == null)
            {
                indicator = Instantiate(Resources.Load("Game/UI/Indicator", typeof(GameObject)) as GameObject) as GameObject;
                indicator.transform.parent = popup_parent.transform;
                indicator.transform.position = Vector3.zero;
                indicator.transform.localScale = Vector3.one;
            }

            indicator.GetComponent<IndicatorController>().Init(true,sec);
        }
        else
        {
            if (indicator != null)
            {
                indicator.GetComponent<IndicatorController>().Close();
            }
        }
    }

    public void SelectArea(int _area, bool isMove = true)
    {
        // Indexes outside charPosList are ignored.
        if (_area < 0 || _area >= charPosList.Count) return;
        if(charPosList[_area].isLock == false){
            IslandButton.InfoClose();
        }
        // Blocks touch panning until the move ends, and clearing isinput stops any coasting in
        // progress.
        isClickMove = true;
        isinput = false;

        selectArea = _area;


        // Unlike NextArea and PrevArea, this stores the index in Envirement even for a locked
        // island.
        _envr.SetSelectArea(_area);
        // Start passes false to snap directly; button clicks animate the move.
        if (!isMove)
        {
            moveObject.SetPosition(-charPosList[_area].transform.localPosition);
        }
        else
        {
            moveObject.MoveToPosition(-charPosList[_area].transform.localPosition);
        }
        
        StartCoroutine(MissionOpen(charPosList[_area].transform.localPosition));

        IslandButton.selectIsland = charPosList[_area];
        // The character moves only to unlocked islands, and a locked island's info panel is
        // hidden.
        if (IslandButton.selectIsland.isLock)
        {
            if (IslandButton.selectIsland.infoObj != null)
            {
                IslandButton.selectIsland.infoObj.SetActive(false);
            }
        }
        else
        {
            character.transform.position = charPosList[_area].CharPos.position;
            if (IslandButton.selectIsland.infoObj != null)
            {
                IslandButton.selectIsland.infoObj.SetActive(true);
            }
        }
    }

    //hallow
    public void OpenHalloGame()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true);

        GameObject r = Instantiate(Resources.Load("Game/UI/Event", typeof(GameObject)) as GameObject) as GameObject;
        r.transform.parent = mission_parent.transform;
        r.transform.localScale = Vector3.one;
    }

    public void OpenHalloGameOk()
    {
        StartCoroutine("OpenHalloStart");
    }

    /// <summary>
    /// Spends a heart before leaving, then follows the same fade and Loading-scene sequence as
    /// StartMission.
    /// </summary>
    IEnumerator OpenHalloStart()
    {
        GetComponent<HeartController>().ComsumeHeart();
        _envr.PopFocus();

        loading.SetActive(true);
        loading.GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(1.5f);
        _envr.nextSceneName = string.Format("HalloFly_build");
        SceneManager.LoadSceneAsync("Loading");
    }

    //happy
    public void OpenHappyGame()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true);

        GameObject r = Instantiate(Resources.Load("Game/UI/EventHappy", typeof(GameObject)) as GameObject) as GameObject;
        r.transform.parent = mission_parent.transform;
        r.transform.localScale = Vector3.one;
    }

    public void OpenHappyGameOK()
    {
        StartCoroutine("OpenHappyStart");
    }

    IEnumerator OpenHappyStart()
    {
        // Spends a heart, then loads the Loading scene with HappyFly_build as the next scene.
        GetComponent<HeartController>().ComsumeHeart();
        _envr.PopFocus();

        loading.SetActive(true);
        loading.GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(1.5f);
        _envr.nextSceneName = string.Format("HappyFly_build");
        SceneManager.LoadSceneAsync("Loading");
    }


    /// <summary>
    /// Gem and heart info panels, initialised in Start and OnApplicationFocus.
    /// </summary>
    [SerializeField] private GemInfo geminfo;
    [SerializeField] private HeartInfo heartinfo;

    public void OpenHeartStare()
    {
        heartinfo.HeartStoreOpen();
    }

    public void NextArea()
    {
        // Ignored while a previous selection is still moving.
        if (isClickMove)
            return;

        // Wraps around; for example, with 7 buttons, index 6 goes to 0.
        selectArea = (selectArea + 1) % charPosList.Count;

        if (charPosList[selectArea].isLock == false)
        {
            IslandButton.InfoClose();
        }

        isClickMove = true;
        isinput = false;

        // Envirement's selection is updated only for an existing open area within maxArea, so
        // browsing onto a locked island keeps the last valid selection stored.
        if (_envr.GetArea(selectArea) != null && _envr.GetArea(selectArea).isOpen && selectArea < _envr.maxArea)
        {
            _envr.SetSelectArea(selectArea);
        }
        moveObject.MoveToPosition(-charPosList[selectArea].transform.localPosition);
        StartCoroutine(MissionOpen(charPosList[selectArea].transform.localPosition));

        IslandButton.selectIsland = charPosList[selectArea];
        if (IslandButton.selectIsland.isLock)
        {
            if (IslandButton.selectIsland.infoObj != null)
            {
                IslandButton.selectIsland.infoObj.SetActive(false);
            }
        }
        else
        {
            character.transform.position = charPosList[selectArea].CharPos.position;
            if (IslandButton.selectIsland.infoObj != null)
            {
                IslandButton.selectIsland.infoObj.SetActive(true);
            }
        }
    }

    public void PrevArea()
    {
        if (isClickMove)
            return;

        // Wraps around: index 0 goes to the last button.
        selectArea--;
        if (selectArea < 0)
            selectArea = charPosList.Count - 1;

        if (charPosList[selectArea].isLock == false)
        {
            IslandButton.InfoClose();
        }


        isClickMove = true;
        isinput = false;

        if (_envr.GetArea(selectArea) != null && _envr.GetArea(selectArea).isOpen && selectArea < _envr.maxArea)
        {
            _envr.SetSelectArea(selectArea);
        }

        moveObject.MoveToPosition(-charPosList[selectArea].transform.localPosition);
        StartCoroutine(MissionOpen(charPosList[selectArea].transform.localPosition));

        IslandButton.selectIsland = charPosList[selectArea];
        if (IslandButton.selectIsland.isLock)
        {
            if (IslandButton.selectIsland.infoObj != null)
            {
                IslandButton.selectIsland.infoObj.SetActive(false);
            }
        }
        else
        {
            character.transform.position = charPosList[selectArea].CharPos.position;
            if (IslandButton.selectIsland.infoObj != null)
            {
                IslandButton.selectIsland.infoObj.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Started by name, so CloseWorldMap must keep that name.
    /// </summary>
    public void GotoMainMenu() { StartCoroutine("CloseWorldMap"); }

    //----------------
    //  Help
    //-----------------

    public void TutorialStep1()
    {
        // Shows the text box with localized ticket-reward text; unrecognised language codes use
        // English, and the tutorial's event then calls TutorialStep2.
        tutorial.textbox.SetActive(true);
        if (_envr.languege.Equals("kor"))
        {
            tutorial.label_text.text = "보상으로 ‘프리패스티켓’ 1장을 지급합니다.\n드라이드라이 랜드에 방문합니다.";
        }
        else if (_envr.languege.Equals("jap"))
        {
            tutorial.label_text.text = "報賞として'フリーパスチケット’1枚を支給します。ドライドライランドを訪問します。";
        }
        else if (_envr.languege.Equals("chisimp"))
        {
            tutorial.label_text.text = "获得了一张“免费通关券”作为奖励。\n访问“Dry Dry Land”。";
        }
        else if (_envr.languege.Equals("chitrad"))
        {
            tutorial.label_text.text = "獲得了一張“免費通關券”作為獎勵。\n訪問“Dry Dry Land”。";
        }
        else if (Envirement.Instance.languege == "frn")
        {
            tutorial.label_text.text = "Vous avez 1 'Billet de passage gratuit\" comme récompense. Visitez la Terre Sèche-Sèche.";
        }
        else if (Envirement.Instance.languege == "ger")
        {
            tutorial.label_text.text = "Sie erhielten ein (1) Passticket als Belohnung. Dürres Land besuchen.";
        }
        else if (Envirement.Instance.languege == "ital")
        {
            tutorial.label_text.text = "Hai ricevuto 1 'Biglietto Free Pass' come ricompensa. Visita la Terraferma Secca.";
        }
        else if (Envirement.Instance.languege == "por")
        {
            tutorial.label_text.text = "Você tem um \"Bilhete de Passe Livre\" como recompensa. Visite a Terra Seca.";
        }
        else if (Envirement.Instance.languege == "span")
        {
            tutorial.label_text.text = "Tienes 1 'Boleto de Paso Gratis\"como recompensa. Visita nla Tierra Seca Seca.";
        }
        else if (Envirement.Instance.languege == "rus")
        {
            tutorial.label_text.text = "В качестве награды вы получили 1 'Билет для свободного прохода'. Посетить высушенную землю.";
        }
        else
        {
            tutorial.label_text.text = "You got 1 'Free Pass Ticket' as reward. Visit the Dry Dry Land.";
        }
        tutorial.SetEvent(gameObject, "TutorialStep2");
    }

    public void TutorialStep2()
    {
        // Hides the ticket, shows the first-area text, and chains to TutorialStep3.
        tutorial.ticket.SetActive(false);
        if (_envr.languege.Equals("kor"))
        {
            tutorial.label_text.text = "최초 방문지인 ‘드라이 드라이 랜드’입니다.\n즐거운 모험 되십시요.";
        }
        else if (_envr.languege.Equals("jap"))
        {
            tutorial.label_text.text = "最初の訪問先である ‘ドライドライランド’です。楽しく冒険してださい。";
        }
        else if (_envr.languege.Equals("chisimp"))
        {
            tutorial.label_text.text = "第一个冒险地是“Dry Dry Land”。\n希望您有个愉快的冒险。";
        }
        else if (_envr.languege.Equals("chitrad"))
        {
            tutorial.label_text.text = "第一個冒險地是“Dry Dry Land”。\n希望您有個愉快的冒險。";
        }
        else if (Envirement.Instance.languege == "frn")
        {
            tutorial.label_text.text = "Ceci est le premier endroit appelé la Terre Sèche-Sèche. Profitez de l'aventure.";
        }
        else if (Envirement.Instance.languege == "ger")
        {
            tutorial.label_text.text = "Dies ist die erste Stelle als Dürres Land genannt. Genießen Sie das Abenteuer.";
        }
        else if (Envirement.Instance.languege == "ital")
        {
            tutorial.label_text.text = "Questo è il primo posto chiamato Terraferma Secca. Goditi l'avventura.";
        }
        else if (Envirement.Instance.languege == "por")
        {
            tutorial.label_text.text = "Este é o primeiro local chamado Terra Seca. Aproveite a aventura.";
        }
        else if (Envirement.Instance.languege == "span")
        {
            tutorial.label_text.text = "Éste es el primer lugar llamado la Tierra Seca Seca. Disfruta la aventura.";
        }
        else if (Envirement.Instance.languege == "rus")
        {
            tutorial.label_text.text = "Первое место приключения имеет название \"Высушенная земля\". Наслаждайтесь приключениями.";
        }
        else
        {
            tutorial.label_text.text = "This is the first spot called Dry Dry Land. Enjoy the adventure.";
        }
        tutorial.SetEvent(gameObject, "TutorialStep3");
    }

    public void TutorialStep3()
    {
        // Ends the tutorial by closing it and leaving for the main menu.
        tutorial.gameObject.SetActive(false);
        GotoMainMenu();
    }

    public void CloseHelp1()
    {
        // Advances from the first help page to the second.
        helperObject1.SetActive(false);
        helperObject2.SetActive(true);
    }

    public void CloseHelp2()
    {
        // Closes the help and shows the mission balloon that Start hid on the first visit.
        helperObject2.SetActive(false);
        missionBalloon.SetActive(true);
    }
}
