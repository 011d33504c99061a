/*
 * Shows the end-of-run result screen and then sends the player to another scene. Init computes
 * scores and rewards from the InfinityFlyGameController, grants them, lays out the reward panel
 * and starts the StartResult coroutine. That coroutine reveals panels in turn and rolls each
 * number up. A click before it finishes stops it, and SkipClear shows the final state at once. The
 * buttons lead to the world map, the stage menu, a balloon panel, or an ad-gated mission restart
 * that ends in the Loading scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class InfinityFlyResultController : MonoBehaviour
{
    private InfinityFlyGameController gamecore;
    [SerializeField]
    private GameObject myballoon_parent;
    [SerializeField]
    private GameObject popup_parent;

    public GameObject loadObj;

    public UILabel mitterNum;
    public NGUISpriteNumber totalScoreNum;
    public UILabel airCountNum;
    public UILabel airScoreNum;
    public UILabel gemCountNum;
    public UISprite sprite_rewardbg;
    public GameObject gemObj;
    public GameObject heartObj;
    public GameObject cheerupObj;
    public UILabel getGemNum;
    public UILabel getHeartNum;

    [SerializeField]
    private GameObject avatarObj;

    private int totalScore;
    private int airScore;

    public GameObject infoObj;
    public GameObject missionObj;
    public GameObject resultObj;
    public GameObject lightsObj;
    public GameObject rewardObj;
    public GameObject buttonObj;

    /// <summary>
    /// Set on the first skip and at the end of StartResult, so only one skip can happen and clicks
    /// after the sequence do nothing.
    /// </summary>
    private bool isSkip = false;

    [SerializeField]
    private AudioClip clip1, clip2, clip3, clip4, countClip;

    private GameObject indicator;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (!isSkip)
            {
                isSkip = true;
                // Stopping by name works because StartResult was started with its string name, and
                // a coroutine started that way can only be stopped that way.
                StopCoroutine("StartResult");
                SkipClear();
            }

        }
    }

    public void Init()
    {
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>();
       
        avatarObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(Envirement.Instance.GetSelectAvatar().animatorPath, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;

        airCountNum.text = "x"+gamecore.point.ToString();
        gemCountNum.text = "x" + gamecore.gempicec.ToString();
        // Each collected point is worth 10, and the distance adds its integer part. For example,
        // 12 points and 345.7 give airScore 120 and totalScore 465.
        airScore = gamecore.point * 10;
        totalScore = airScore + (int)gamecore.mitter;

        // Integer division turns every 6 gems picked up into 1 reward gem, so 20 gives 3 and 5
        // gives 0.
        int gem = gamecore.gempicec / 6;
        int heart = gamecore.heartCount;
        getGemNum.text = "+"+gem.ToString("0");
        getHeartNum.text = "+"+heart.ToString("0");
        // 획득한 보석 수 보상
        Envirement.Instance.playerInfo.missionScore = totalScore;
        gamecore.GetGem(gem);
        gamecore.GetHeart(heart);
        // The reward panel has three layouts. Nothing earned shows the cheer-up message with the
        // avatar animation almost frozen at speed 0.01. Both rewards sit side by side on a
        // 660-wide background. A single reward is centred on a 360-wide one.
        if (gem <= 0 && heart <= 0)
        {
            gemObj.SetActive(false);
            heartObj.SetActive(false);
            cheerupObj.SetActive(true);
            sprite_rewardbg.width = 360;
            avatarObj.GetComponent<Animator>().Play("balloonAirGet");
            avatarObj.GetComponent<Animator>().speed = 0.01f; ;
        }
        else if (gem > 0 && heart > 0)
        {
            gemObj.SetActive(true);
            gemObj.transform.localPosition = new Vector3(99, -11, 0);
            heartObj.SetActive(true);
            heartObj.transform.localPosition = new Vector3(-93, -11, 0);
            cheerupObj.SetActive(false);
            sprite_rewardbg.width = 660;
        }
        else if (gem > 0)
        {
            gemObj.SetActive(true);
            gemObj.transform.localPosition = new Vector3(2, -11, 0);
            heartObj.SetActive(false);
            cheerupObj.SetActive(false);
            sprite_rewardbg.width = 360;
        }
        else if (heart > 0)
        {
            heartObj.SetActive(true);
            heartObj.transform.localPosition = new Vector3(2, -11, 0);
            gemObj.SetActive(false);
            cheerupObj.SetActive(false);
            sprite_rewardbg.width = 360;
        }

        StartCoroutine("StartResult");
    }

    // Result 나오는 중간에 건너뜀
    public void SkipClear()
    {
        // Stops the clips StartResult may still be playing before the final outcome sound starts.
        if (Envirement.Instance.isSfx)
        {
            gamecore.StopSFX(clip1);
            gamecore.StopSFX(clip2);
            gamecore.StopSFX(clip3);
            gamecore.StopSFX(countClip);
        }
        infoObj.SetActive(true);
        mitterNum.gameObject.SetActive(true);
        airScoreNum.gameObject.SetActive(true);
        totalScoreNum.gameObject.SetActive(true);
        rewardObj.SetActive(true);
        missionObj.SetActive(true);
        resultObj.SetActive(true);
        lightsObj.SetActive(true);
        buttonObj.SetActive(true);
        
        // Writes the final values directly, matching what the rolling loops end on.
        mitterNum.text = ((int)gamecore.mitter).ToString("0");
        airScoreNum.text = airScore.ToString("0");
        totalScoreNum.SetNumber(totalScore.ToString("0"));

        if (Envirement.Instance.isSfx)
        {
            // Uses the same rule as the end of StartResult: clip3 when any gem or heart was
            // earned, clip4 otherwise.
            if (gamecore.gempicec / 6 > 0 || gamecore.heartCount > 0)
            {
                gamecore.PlaySFX(clip3, false, true);
            }
            else
            {
                gamecore.PlaySFX(clip4, false, true);
            }
        }
    }


    /// <summary>
    /// Waits 0.5 s, then shows the mission and result panels with clip1, followed by the info
    /// panel. It then rolls distance, air score and total in that order with 0.5 s gaps. Finally it
    /// plays clip2 with the reward panel, then the outcome sound, lights and buttons.
    /// </summary>
    private IEnumerator StartResult()
    {
        yield return new WaitForSeconds(0.5f);

        gamecore.PlaySFX(clip1, false, true);
        missionObj.SetActive(true);
        resultObj.SetActive(true);

        yield return new WaitForSeconds(1.0f);

        infoObj.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        // 시간 회수 롤링
        bool b = true;
        float time = 0;
        mitterNum.gameObject.SetActive(true);
        gamecore.PlaySFX(countClip, true, true);
        while (b)
        {
            // Adding the target times deltaTime makes each count take about one second whatever
            // its size. For example, 465 at 60 frames per second grows by about 7.75 per frame. A
            // target of 0 ends on the first frame because 0 >= 0.
            time += gamecore.mitter * Time.deltaTime;
            if (time >= gamecore.mitter)
            {
                // The clamp uses the integer part of the distance, the same figure used in
                // totalScore.
                time = (int)gamecore.mitter;
                b = false;
            }

            mitterNum.text = time.ToString("0");
            yield return new WaitForEndOfFrame();
        }
        gamecore.StopSFX(countClip);
        yield return new WaitForSeconds(0.5f);

        // 에어 롤링
        b = true;
        time = 0;
        airScoreNum.gameObject.SetActive(true);
        gamecore.PlaySFX(countClip, true, true);
        while (b)
        {
            time += airScore * Time.deltaTime;
            if (time >= airScore)
            {
                time = airScore;
                b = false;
            }

            airScoreNum.text = time.ToString("0");
            yield return new WaitForEndOfFrame();
        }
        gamecore.StopSFX(countClip);
        yield return new WaitForSeconds(0.5f);
        // 토탈 스코어 롤링
        b = true;
        time = 0;
        totalScoreNum.gameObject.SetActive(true);
        gamecore.PlaySFX(countClip, true, true);
        while (b)
        {
            time += (totalScore * Time.deltaTime);
            if (time >= totalScore)
            {
                time = totalScore;
                b = false;
            }
        
            totalScoreNum.SetNumber(time.ToString("0"));
            yield return new WaitForEndOfFrame();
        }
        gamecore.StopSFX(countClip);
        yield return new WaitForSeconds(1.0f);

        gamecore.PlaySFX(clip2, false, true);

        rewardObj.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        if (Envirement.Instance.isSfx)
        {
            int gems = gamecore.gempicec / 6;
            int hearts = gamecore.heartCount;
            if (gems > 0 || hearts > 0)
            {
                gamecore.PlaySFX(clip3, false, true);
            }
            else
            {
                gamecore.PlaySFX(clip4, false, true);
            }
        }
        
        isSkip = true;

        lightsObj.SetActive(true);



        buttonObj.SetActive(true);
        
        
    }

    public void WorldMap()
    {
        // Both navigation buttons play the confirm sound and hand a scene name to GotoScene.
        gamecore.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
        StartCoroutine(GotoScene("WorldMenu"));
    }

    public void Stage()
    {
        gamecore.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
        StartCoroutine(GotoScene("MainMenu"));
    }

    public void OpenMyballoon()
    {
        gamecore.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
        GameObject obj = Instantiate(Resources.Load("Game/UI/Myballoon", typeof(GameObject))) as GameObject;
        // Setting parent keeps the world scale, so local scale is reset to one afterwards.
        // m_result gives the panel a reference back to this controller.
        obj.transform.parent = myballoon_parent.transform;
        obj.transform.localScale = Vector3.one;
        obj.GetComponent<MyBalloonController>().m_result = this;
    }

    public void AvatarChange()
    {
        // Reloads the animator from the currently selected avatar, the same step Init starts with.
        avatarObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(Envirement.Instance.GetSelectAvatar().animatorPath, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
    }

    public void Restart()
    {
        gamecore.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
        // The confirm sound is requested both through gamecore and directly from the object tagged
        // SFX.
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);

        GameObject obj = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))) as GameObject;
        obj.transform.parent = popup_parent.transform;
        obj.transform.localScale = Vector3.one;
        // The language code chooses the prompt and title text, and any unlisted code falls back to
        // English.
        if (Envirement.Instance.languege == "kor")
        {  
            obj.GetComponent<PopupController>().Init(string.Empty, "mission", "icon_mission3", "미션을 플레이하시겠습니까?\n광고를 시청하세요.", "미션", string.Empty, false);
        }
        else if (Envirement.Instance.languege == "jap")
        {
            obj.GetComponent<PopupController>().Init(string.Empty, "mission", "icon_mission3", "ミッションをプレーしますか。\n広告をご覧ください。", "ミッション", string.Empty, false);
        }
        else if (Envirement.Instance.languege == "chitrad")
        {
            obj.GetComponent<PopupController>().Init(string.Empty, "mission", "icon_mission3", "是否開始任務？\n請觀看廣告。", "任務", string.Empty, false);
        }
        else if (Envirement.Instance.languege == "chisimp")
        {
            obj.GetComponent<PopupController>().Init(string.Empty, "mission", "icon_mission3", "是否开始任务？\n请观看广告。", "任务", string.Empty, false);
        }
        else if (Envirement.Instance.languege.Equals("frn"))
        {
            obj.GetComponent<PopupController>().Init(string.Empty, "mission", "icon_mission3", "Voulez-vous jouer la mission ? Voir annonce.", "Mission", string.Empty, false);
        }
        else if (Envirement.Instance.languege.Equals("ger"))
        {
            obj.GetComponent<PopupController>().Init(string.Empty, "mission", "icon_mission3", "Möchten Sie die Mission spielen? Anzeige anschauen.", "Mission", string.Empty, false);
        }
        else if (Envirement.Instance.languege.Equals("ital"))
        {
            obj.GetComponent<PopupController>().Init(string.Empty, "mission", "icon_mission3", "Vuoi giocare la missione? Vedi la pubblicità.", "Missione", string.Empty, false);
        }
        else if (Envirement.Instance.languege.Equals("por"))
        {
            obj.GetComponent<PopupController>().Init(string.Empty, "mission", "icon_mission3", "Gostaria de jogar a missão? Veja o anúncio.", "Missão", string.Empty, false);
        }
        else if (Envirement.Instance.languege.Equals("span"))
        {
            obj.GetComponent<PopupController>().Init(string.Empty, "mission", "icon_mission3", "¿Deseas jugar la misión? Ver un anuncio.", "Misión", string.Empty, false);
        }
        else if (Envirement.Instance.languege.Equals("rus"))
        {
            obj.GetComponent<PopupController>().Init(string.Empty, "mission", "icon_mission3", "Вы хотите начать миссию? Посмотреть рекламу.", "Миссия", string.Empty, false);
        }
        else
        {
            obj.GetComponent<PopupController>().Init(string.Empty, "mission", "icon_mission3", "Would you like to play the mission? See advertisement.", "Mission", string.Empty, false);
        }

        // The popup's OK button calls SeeAD on this object by method name.
        obj.GetComponent<PopupController>().SetOKEvent(gameObject, "SeeAD");
    }

    public void SeeAD()
    {
        // On iOS and Android, the ad controller calls PlayMission or FailSeeAD back on this object
        // by name. Other platforms skip the ad and go straight to PlayMission. The indicator is
        // shown with 30 in both cases.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            SetIndicator(true, 30.0f);
            ADController.Instance.PlayAD(gameObject, "PlayMission", "FailSeeAD");
            return;
        }
        else
        {
            SetIndicator(true, 30.0f);
            PlayMission();
        }
    }

    public void PlayMission()
    {
        StartCoroutine("PlaySuccess");
    }

    public void FailSeeAD()
    {
        // Closes the indicator if it exists and leaves the player on the result screen.
        SetIndicator(false, 5.0f);
    }

    private IEnumerator PlaySuccess()
    {
        // After a 1 s pause the indicator is closed, the mission scene name is stored in
        // Envirement and the Loading scene is opened.
        yield return new WaitForSeconds(1.0f);
        SetIndicator(false, 5.0f);
        Envirement.Instance.nextSceneName = string.Format("InfinityFly_build");
        StartCoroutine(GotoScene("Loading"));

    }

    /// <summary>
    /// Shows the loading overlay and fades it in with its TweenAlpha. It then waits 1.5 s before
    /// starting the asynchronous scene load.
    /// </summary>
    private IEnumerator GotoScene(string s)
    {
        loadObj.SetActive(true);
        loadObj.GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadSceneAsync(s);
    }

    private void SetIndicator(bool b = true, float t = 5.0f)
    {
        // The indicator is created from Resources once and reused on later calls. Each show
        // re-runs Init with the given time, and hiding does nothing when none was created.
        if (b)
        {
            if (indicator == null)
            {
                indicator = Instantiate(Resources.Load("Game/UI/Indicator", typeof(GameObject))) as GameObject;
                indicator.transform.parent = popup_parent.transform;
                // The indicator is placed at the world origin after parenting, while its scale is
                // reset locally.
                indicator.transform.position = Vector3.zero;
                indicator.transform.localScale = Vector3.one;
            }
            indicator.GetComponent<IndicatorController>().Init(true, t);
        }
        else
        {
            if (indicator != null)
            {
                indicator.GetComponent<IndicatorController>().Close();
            }
        }
    }

}
