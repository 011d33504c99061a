/*
 * Drives the results screen after a run. It reads the gem-piece and heart totals from the game
 * controller, shows them, and passes them to the controller's GetGem and GetHeart. Init must be
 * called first, because it caches the controller that the other methods use, lays out the reward
 * panel and starts the StartResult coroutine. That coroutine reveals the game-over panel, the
 * reward panel and the buttons in half-second steps with sounds, and a tap in Update cuts it short
 * through SkipClear. The buttons then return to the world map, or open a popup that restarts the
 * mode for one heart or offers the heart store.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class HappylandResultController : MonoBehaviour {

    /// <summary>
    /// Assigned only in Init, so every method that uses it depends on Init having run first.
    /// </summary>
    InfinityFlyGameController gamecore;
    public GameObject loadObj;

    public GameObject gameover;
    public GameObject popup_parent;

    public UISprite sprite_rewardbg;
    public GameObject gemObj;
    public GameObject heartObj;
    public GameObject cheerupObj;
    public UILabel getGemNum;
    public UILabel getHeartNum;

    [SerializeField]
    GameObject avatarObj;
    public GameObject rewardObj;
    public GameObject buttonObj;

    /// <summary>
    /// Set by the first tap or when StartResult finishes and never cleared here, so SkipClear runs
    /// at most once per instance and a tap after the full sequence does nothing.
    /// </summary>
    bool isSkip = false;

    /// <summary>
    /// clip1 and clip2 go with the two panel reveals; clip3 plays when anything was earned and
    /// clip4 when nothing was.
    /// </summary>
    [SerializeField]
    AudioClip clip1, clip2, clip3, clip4;

    // Update is called once per frame
    void Update () {
        if (Input.GetMouseButtonDown(0) && !isSkip)
        {
			isSkip = true;
            // Stopping by name works because Init started the coroutine with the same string; it
            // keeps the sequence from showing panels or playing sounds after the skip.
            StopCoroutine("StartResult");
            SkipClear();
		}
	}

    public void Init()
    {
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>();
        avatarObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(Envirement.Instance.GetSelectAvatar().animatorPath, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;

        // Integer division truncates the collected pieces: 13 pieces give 2 gems, and 5 pieces
        // give 0.
        int gempicec = gamecore.gempicec / 6;
        int heart = gamecore.heartCount;
        getGemNum.text = "+" + gempicec.ToString("0");
        getHeartNum.text = "+" + heart.ToString("0");
        // The computed amounts go to the controller here, once per Init call, before the layout
        // below is chosen from them.
        gamecore.GetGem(gempicec);
        gamecore.GetHeart(heart);

        // Four layouts. With nothing earned, the cheer-up message shows on a narrow 360 background
        // and the avatar animation is almost frozen at speed 0.01. With both rewards, the icons
        // sit side by side on a 660 background. With a single reward, that icon is centred near x
        // 2 on the narrow background.
        if (gempicec <= 0 && heart <= 0)
        {
            gemObj.SetActive(false);
            heartObj.SetActive(false);
            cheerupObj.SetActive(true);
            sprite_rewardbg.width = 360;
            avatarObj.GetComponent<Animator>().Play("balloonAirGet");
            avatarObj.GetComponent<Animator>().speed = 0.01f;
        }
        else if (gempicec > 0 && heart > 0)
        {
            gemObj.SetActive(true);
            gemObj.transform.localPosition = new Vector3(99f, -11f, 0f);
            heartObj.SetActive(true);
            heartObj.transform.localPosition = new Vector3(-93f, -11f, 0f);
            cheerupObj.SetActive(false);
            sprite_rewardbg.width = 660;
            avatarObj.GetComponent<Animator>().speed = 0.2f;
            avatarObj.GetComponent<Animator>().Play("balloonGameClear");
        }
        else if (gempicec > 0)
        {
            gemObj.SetActive(true);
            gemObj.transform.localPosition = new Vector3(2f, -11f, 0f);
            heartObj.SetActive(false);
            cheerupObj.SetActive(false);
            sprite_rewardbg.width = 360;
            avatarObj.GetComponent<Animator>().speed = 0.2f;
            avatarObj.GetComponent<Animator>().Play("balloonGameClear");
        }
        else if (heart > 0)
        {
            heartObj.SetActive(true);
            heartObj.transform.localPosition = new Vector3(2f, -11f, 0f);
            gemObj.SetActive(false);
            cheerupObj.SetActive(false);
            sprite_rewardbg.width = 360;
            avatarObj.GetComponent<Animator>().speed = 0.2f;
            avatarObj.GetComponent<Animator>().Play("balloonGameClear");
        }

        // Hidden here so the coroutine's first step can reveal it after half a second.
        gameover.SetActive(false);
        StartCoroutine("StartResult");
    }

    /// <summary>
    /// Jumps straight to the final state. When sound effects are on, it stops any reveal sounds
    /// still playing, shows all three panels at once and plays the same earned-or-nothing sound
    /// that StartResult ends with, using the same divide-by-6 rule as Init.
    /// </summary>
    public void SkipClear()
    {
        if(Envirement.Instance.isSfx)
        {
            gamecore.StopSFX(clip1);
            gamecore.StopSFX(clip2);
            gamecore.StopSFX(clip3);
        }

        gameover.SetActive(true);
        rewardObj.SetActive(true);
        buttonObj.SetActive(true);

        if (Envirement.Instance.isSfx)
        {
            int gem = gamecore.gempicec / 6;
            int heart = gamecore.heartCount;
            if (gem > 0 || heart > 0)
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
    /// Reveals in three half-second steps: the game-over panel with clip1 at 0.5 s, the reward
    /// panel with clip2 at 1.0 s, then the outcome sound at 1.5 s followed by the buttons.
    /// </summary>
    IEnumerator StartResult()
    {
        yield return new WaitForSeconds(0.5f);
        gameover.SetActive(true);
        gamecore.PlaySFX (clip1, false, true);

        yield return new WaitForSeconds(0.5f);
        gamecore.PlaySFX (clip2, false, true);

        rewardObj.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        if(Envirement.Instance.isSfx)
        {
            int gem = gamecore.gempicec / 6;
            int heart = gamecore.heartCount;
            if (gem > 0 || heart > 0)
            {
                gamecore.PlaySFX(clip3, false, true);
            }
            else
            {
                gamecore.PlaySFX(clip4, false, true);
            }
        }

        // Marks the sequence as finished so a later tap no longer calls SkipClear.
        isSkip = true;

        buttonObj.SetActive(true);
    }

    public void WorldMap()
    {
        gamecore.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
        // The scene change happens only after the fade in GotoScene.
        StartCoroutine(GotoScene("WorldMenu"));
    }

	public void Restart()
	{
        gamecore.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);

        // The popup prefab is loaded and placed under popup_parent; its scale is reset because
        // assigning a parent keeps the world scale, which could otherwise leave the popup resized.
        GameObject obj = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
		obj.transform.parent = popup_parent.transform;
		obj.transform.localScale = Vector3.one;

        // With at least one heart, the popup asks to confirm spending one and calls
        // OpenHappyGameOk on OK; with none, it offers a purchase and calls OpenStore. Each branch
        // picks its text by language code, and any unmatched code falls through to English.
        if (Envirement.Instance.playerInfo.heart > 0)
        {
            if(Envirement.Instance.languege == "kor")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "준비됐나요?", "하트 1개 사용");
            }
            else if(Envirement.Instance.languege == "jap")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "準備はいいですか?", "ハート1コ使用");
            }
            else if (Envirement.Instance.languege == "chitrad")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "準備好了嗎？", "使用1顆心");
            }
            else if (Envirement.Instance.languege == "chisimp")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "准备好了吗？", "使用1颗心");
            }
            else if (Envirement.Instance.languege == "frn")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Êtes-vous prêt?", "Utiliser 1 Cœur");
            }
            else if (Envirement.Instance.languege == "ger")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Sind Sie bereit?", "1 Herz verwenden");
            }
            else if (Envirement.Instance.languege == "ital")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Sei pronto?", "Utilizza 1 cuore");
            }
            else if (Envirement.Instance.languege == "por")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Você está pronto?", "Usar 1 coração");
            }
            else if (Envirement.Instance.languege == "span")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Está listo?", "Usa 1 corazón");
            }
            else if (Envirement.Instance.languege == "rus")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Вы готовы?", "Используйте 1 сердце");
            }
            else
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Are you ready?", "Use 1 heart");
            }

            obj.GetComponent<PopupController>().SetOKEvent(this.gameObject, "OpenHappyGameOk"); 
        }
        else
        {
            if (Envirement.Instance.languege == "kor")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "'하트'가 부족합니다.\n하트를 구매하시겠습니까?", "하트 부족");
            }
            else if (Envirement.Instance.languege == "jap")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "‘ハート’不足です。\nハートを購入しますか?", "ハート不足");
            }
            else if (Envirement.Instance.languege == "chitrad")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "心不足，需要購買嗎？", "心不足");
            }
            else if (Envirement.Instance.languege == "chisimp")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "心不足，需要购买吗？", "心不足");
            }
            else if (Envirement.Instance.languege == "frn")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Votre \"Cœur\" est insuffisant. Voulez-vous en acheter?", "Cœur insuffisant");
            }
            else if (Envirement.Instance.languege == "ger")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Ihr 'Herz' reicht nicht aus Möchten Sie kaufen?", "Nicht ausreichendes Herz");
            }
            else if (Envirement.Instance.languege == "ital")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Il tuo 'Cuore' è insufficiente. Vuoi acquistare?", "Cuore insufficiente");
            }
            else if (Envirement.Instance.languege == "por")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Você tem insuficiente \"coração\". Você gostaria de comprar?", "Coração insuficiente");
            }
            else if (Envirement.Instance.languege == "span")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Tu \"Corazón\" es insuficiente. ¿Deseas comprar?", "Corazón insuficiente");
            }
            else if (Envirement.Instance.languege == "rus")
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Вам не хватает 'Сердец' Вы хотите приобрести?", "Недостаточно сердец");
            }
            else
            {
                obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Your 'Heart' is insufficient.\nWould you like to purchase?", "Insufficient heart");
            }

            obj.GetComponent<PopupController>().SetOKEvent(this.gameObject, "OpenStore"); 
        }
	}

    /// <summary>
    /// Spends a heart through the HUD's HeartController when both the tagged object and the
    /// component are found, then loads the run scene either way.
    /// </summary>
    public void OpenHappyGameOk()
    {
        GameObject hudController = GameObject.FindGameObjectWithTag("HUDController");
        if(hudController != null)
        {
            HeartController heartController = hudController.GetComponent<HeartController>();
            if(heartController != null)
            {
                heartController.ComsumeHeart();
            }
        }
        StartCoroutine(GotoScene("HappyFly_build"));
    }

    public void OpenStore()
    {
        // Puts the store under the HeartController's heartstore_parent and resets its scale for
        // the same parenting reason as in Restart.
        GameObject obj = Instantiate(Resources.Load("Game/UI/HeartStore", typeof(GameObject)) as GameObject);
        obj.transform.parent = GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().heartstore_parent.transform;
        obj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Shows the loading cover, plays its alpha tween forward and waits 1.5 s so the fade can
    /// finish before the scene starts loading.
    /// </summary>
    IEnumerator GotoScene(string s)
    {
        loadObj.SetActive(true);
        loadObj.GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadSceneAsync(s);
    }

    /// <summary>
    /// Reloads the animator controller of the currently selected avatar with the same lookup Init
    /// uses, so a changed selection appears on the results screen.
    /// </summary>
    public void AvatarChange()
    {
        avatarObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(Envirement.Instance.GetSelectAvatar().animatorPath, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
    }
}
