/*
 * Runs the game-over screen. Init must be called first: it looks up the GameController and
 * GemController by tag, sets the continue price, plays the avatar's alert animation, counts the
 * death and hides every result panel. Two coroutines then run side by side: GameOverEffectStart
 * reveals the title after 2 seconds and the buttons after 4, while LightningEffect pulses the
 * lightning sprites, and a first mouse click jumps to the revealed state through SkipGameOver.
 * Each button opens a localized PopupController popup whose OK action names a method of this
 * object by string. Continuing costs gems or, on the first continue on mobile, an ad; either path
 * destroys this screen once GameController.ContinueGame accepts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverController : MonoBehaviour
{
    /// <summary>
    /// Fade overlay that GotoScene activates and tweens in before any scene load.
    /// </summary>
    public GameObject loadObj;

    /// <summary>
    /// Result panels: Init hides all five, then GameOverEffectStart or SkipGameOver shows them,
    /// turning on only one of the two continue buttons, chosen by continueCount and platform.
    /// </summary>
    [SerializeField] GameObject gameover;
    [SerializeField] GameObject buttons;
    [SerializeField] GameObject continueBtn;
    [SerializeField] GameObject continueBtn_free;
    [SerializeField] GameObject textbox;

    /// <summary>
    /// Price icons for the continue: gemObj for a gem price, watchadObj for a watch-ad continue;
    /// Init picks one and FreeEventFail switches back to gemObj.
    /// </summary>
    [SerializeField] GameObject gemObj;
    [SerializeField] GameObject watchadObj;

    [SerializeField] UILabel gemCount;

    public GameObject popup_parent;
    public GameObject store_parent;
    /// <summary>
    /// Both are found by tag in Init and used by nearly every method afterward, so the buttons must
    /// not fire before Init has run.
    /// </summary>
    GemController _gem;
    GameController _core;
    /// <summary>
    /// Gem price of a continue; the initial 10 is always replaced in Init.
    /// </summary>
    int _gemcount = 10;

    [SerializeField] GameObject avatarObj;
    [SerializeField] TweenAlpha lightning_glow;     //번개 글로우
    [SerializeField] TweenAlpha lightning1;      //번개 1
    [SerializeField] TweenAlpha lightning2;      //번개 2

    /// <summary>
    /// Guards Update so the click skip runs at most once per Init; set by the skip itself or by
    /// GameOverEffectStart when the reveal ends on its own.
    /// </summary>
    [SerializeField] bool isSkip;
    [SerializeField] AudioClip Clip1;
    [SerializeField] AudioClip Clip2;

    // Use this for initialization
    public void Init()
    {
        _core = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        _gem = GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>();

        // Price grows with the number of continues so far, e.g. continueCount 0 gives 0, 1 gives
        // 20 and 2 gives 40 gems; the label shows this value and Continue later deducts it.
        _gemcount = 20 * _core.continueCount;
        gemCount.text = _gemcount.ToString();

        // Loads the selected avatar's animator controller from Resources by its path and plays its
        // balloonAlert state at a fifth of normal speed.
        avatarObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(Envirement.Instance.GetSelectAvatar().animatorPath, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
        if (avatarObj.GetComponent<Animator>() != null)
        {
            avatarObj.GetComponent<Animator>().speed = 0.2f;
            avatarObj.GetComponent<Animator>().Play("balloonAlert");
        }

        // Counted on each Init call, so Init should run once per game over.
        ++(Envirement.Instance.playerInfo.allDeathCount);

        gameover.SetActive(false);

        buttons.SetActive(false);
        continueBtn.SetActive(false);
        continueBtn_free.SetActive(false);
        textbox.SetActive(false);

        // On the first continue the watch-ad icon replaces the gem price, matching the free
        // continue button that is shown on mobile.
        if (_core.continueCount == 0)
        {
            gemObj.SetActive(false);
            watchadObj.SetActive(true);
        }
        else
        {
            gemObj.SetActive(true);
            watchadObj.SetActive(false);
        }

        isSkip = false;
        // Started by name so Update can stop the reveal with StopCoroutine("GameOverEffectStart");
        // the lightning loop is not stopped by name anywhere here and runs until this object is
        // destroyed or deactivated.
        StartCoroutine("GameOverEffectStart");
        StartCoroutine("LightningEffect");
    }

    void Update()
    {
        // 마우스 클릭 시
        if (Input.GetMouseButtonDown(0) && !isSkip)
        {
            // Flag first, then stop the timed reveal before showing everything at once, so the
            // coroutine cannot later re-show panels or replay Clip2 on top of the skip.
            isSkip = true;
            StopCoroutine("GameOverEffectStart");
            SkipGameOver();
        }
    }

    /// <summary>
    /// Puts the screen straight into the final state GameOverEffectStart would reach: it cuts Clip1
    /// off if the reveal had already started it, shows the title, buttons, one continue button and
    /// text, and plays Clip2.
    /// </summary>
    public void SkipGameOver()
    {
        _core.StopSFX(Clip1);
        
        gameover.SetActive(true);

        buttons.SetActive(true);
        // The free ad continue is offered only on the first continue and only on Android or iOS;
        // on any other platform the gem button shows even when the price is 0.
        if (_core.continueCount == 0 && (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer))
        {
            continueBtn_free.SetActive(true);
        }
        else
        {
            continueBtn.SetActive(true);
        }
        textbox.SetActive(true);

        _core.PlaySFX(Clip2, false);
    }

    /// <summary>
    /// Drives the lightning: the glow tween's period starts at 1 second, and each pass waits one
    /// period, then shortens it by 0.2 seconds, so the glow pulses faster and faster until the
    /// period is no longer positive and a strike plays.
    /// </summary>
    IEnumerator LightningEffect()
    {
        bool _time = true;
        float time = 1; //번개 발생 주기

        lightning_glow.duration = time;
        lightning_glow.enabled = true;
        lightning1.enabled = false;
        lightning2.enabled = false;
        
        // _time is never cleared, so the loop repeats strike cycles for as long as the coroutine
        // lives.
        while (_time)
        {
            yield return new WaitForSeconds(time);
            time -= 0.2f;
            lightning_glow.duration = time;

            if (time <= 0)
            {
                lightning_glow.enabled = false;
                
                // The glow tween is disabled here, so its sprite is pinned to the tween's end
                // alpha to hold that look during the strike instead of freezing mid-fade.
                lightning_glow.GetComponent<UISprite>().alpha = lightning_glow.to;

                lightning1.enabled = true;
                lightning1.PlayForward();

                lightning2.enabled = true;
                lightning2.PlayForward();

                // Each strike lasts 1 second; the period then resets to 1 and both bolts tween
                // back out while the glow starts pulsing again.
                yield return new WaitForSeconds(1f);

                time = 1;
                lightning_glow.duration = time;
                lightning_glow.enabled = true;

                lightning1.PlayReverse();

                lightning2.PlayReverse();
            }
        }
    }

    /// <summary>
    /// Timed reveal: 2 seconds of silence, then Clip1 and the title, 2 more seconds, then Clip2
    /// with the buttons and text; setting isSkip at the end keeps a later click from re-running
    /// SkipGameOver.
    /// </summary>
    IEnumerator GameOverEffectStart()
    {
        yield return new WaitForSeconds(2.0f);

        _core.PlaySFX(Clip1, false);

        gameover.SetActive(true);

        yield return new WaitForSeconds(2.0f);

        _core.PlaySFX(Clip2, false);

        buttons.SetActive(true);
        if (_core.continueCount == 0 && (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer))
        {
            continueBtn_free.SetActive(true);
        }
        else
        {
            continueBtn.SetActive(true);
        }
        textbox.SetActive(true);
        isSkip = true;
    }

    public void WorldMap()
    {
        // Click sound, then fade to the WorldMenu scene.
        _core.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false);
        StartCoroutine(GotoScene("WorldMenu"));
    }

    public void Stage()
    {
        // Click sound, then fade to the MainMenu scene.
        _core.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false);
        StartCoroutine(GotoScene("MainMenu"));
    }

    /// <summary>
    /// Activates and plays the fade overlay, waits 1.5 seconds so the fade is visible, then starts
    /// an asynchronous load; the returned operation is not kept, so the new scene replaces this one
    /// whenever loading finishes.
    /// </summary>
    IEnumerator GotoScene(string s)
    {
        loadObj.SetActive(true);
        loadObj.GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(1.5f);

        SceneManager.LoadSceneAsync(s);
    }

    /// <summary>
    /// Restart needs a heart: with fewer than one, the popup offers to buy hearts and OK opens the
    /// heart store; otherwise it confirms the restart and OK calls ReStart.
    /// </summary>
    public void OpenReStartPopup()
    {
        _core.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false);

        GameObject popup;
        // Reparenting through transform.parent keeps the world scale, so localScale is reset to
        // one under popup_parent.
        popup = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))) as GameObject;
        popup.transform.parent = popup_parent.transform;
        popup.transform.localScale = Vector3.one;

        if (Envirement.Instance.playerInfo.heart < 1)
        {
            // Language codes are compared one by one; any code not listed, null included, falls
            // through to the English text.
            if (Envirement.Instance.languege == "kor")
            {
                popup.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "'하트'가 부족합니다.\n하트를 구매하시겠습니까?", "하트 부족", "");
            }
            else if (Envirement.Instance.languege == "jap")
            {
                popup.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "‘ハート’不足です。\nハートを購入しますか?", "ハート不足", "");
            }
            else if (Envirement.Instance.languege == "chitrad")
            {
                popup.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "心不足，需要購買嗎？", "心不足", "");
            }
            else if (Envirement.Instance.languege == "chisimp")
            {
                popup.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "心不足，需要购买吗？", "心不足", "");
            }
            else if (Envirement.Instance.languege == "frn")
            {
                popup.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Votre \"Cœur\" est insuffisant. Voulez-vous en acheter ?", "Cœur insuffisant", "");
            }
            else if (Envirement.Instance.languege == "ger")
            {
                popup.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Ihr 'Herz' reicht nicht aus Möchten Sie kaufen?", "Nicht ausreichendes Herz", "");
            }
            else if (Envirement.Instance.languege == "ital")
            {
                popup.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Il tuo 'Cuore' è insufficiente. Vuoi acquistare?", "Cuore insufficiente", "");
            }
            else if (Envirement.Instance.languege == "por")
            {
                popup.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Você tem insuficiente \"coração\". Você gostaria de comprar?", "Coração insuficiente", "");
            }
            else if (Envirement.Instance.languege == "span")
            {
                popup.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Tu \"Corazón\" es insuficiente. ¿Deseas comprar?", "Corazón insuficiente", "");
            }
            else if (Envirement.Instance.languege == "rus")
            {
                popup.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Вам не хватает 'Сердец' Вы хотите приобрести?", "Недостаточно сердец", "");
            }
            else
            {
                popup.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Your 'Heart' is insufficient.\nWould you like to purchase?", "Insufficient heart", "");
            }
            // PopupController receives the target object and a method name as a string, so
            // renaming OpenHeartStore, ReStart, OpenStore, Continue or ContinueFreeStart requires
            // changing the matching string here.
            popup.GetComponent<PopupController>().SetOKEvent(this.gameObject, "OpenHeartStore");
        }
        else
        {
            if (Envirement.Instance.languege == "kor")
            {
                popup.GetComponent<PopupController>().Init("", "stage", "icon_restart2", "다시\n시작합니다.", "다시시작", "");
            }
            else if (Envirement.Instance.languege == "jap")
            {
                popup.GetComponent<PopupController>().Init("", "stage", "icon_restart2", "再スタートします。", "再スタート", "");
            }
            else if (Envirement.Instance.languege == "chitrad")
            {
                popup.GetComponent<PopupController>().Init("", "stage", "icon_restart2", "開始新遊戲", "再來一次", "");
            }
            else if (Envirement.Instance.languege == "chisimp")
            {
                popup.GetComponent<PopupController>().Init("", "stage", "icon_restart2", "开始新游戏", "再来一次", "");
            }
            else if (Envirement.Instance.languege == "frn")
            {
                popup.GetComponent<PopupController>().Init("", "stage", "icon_restart2", "Redémarrer le jeu", "Recommencez", "");
            }
            else if (Envirement.Instance.languege == "ger")
            {
                popup.GetComponent<PopupController>().Init("", "stage", "icon_restart2", "Spiel neu starten", "Neu starten", "");
            }
            else if (Envirement.Instance.languege == "ital")
            {
                popup.GetComponent<PopupController>().Init("", "stage", "icon_restart2", "Riavvia il gioco", "Ricomincia", "");
            }
            else if (Envirement.Instance.languege == "por")
            {
                popup.GetComponent<PopupController>().Init("", "stage", "icon_restart2", "Reiniciar o jogo", "Reiniciar", "");
            }
            else if (Envirement.Instance.languege == "span")
            {
                popup.GetComponent<PopupController>().Init("", "stage", "icon_restart2", "Reiniciar el juego", "Comenzar de nuevo", "");
            }
            else if (Envirement.Instance.languege == "rus")
            {
                popup.GetComponent<PopupController>().Init("", "stage", "icon_restart2", "Перезапустить игру", "Начать снова", "");
            }
            else
            {
                popup.GetComponent<PopupController>().Init("", "stage", "icon_restart2", "Restart the game.", "Restart", "");
            }
            popup.GetComponent<PopupController>().SetOKEvent(this.gameObject, "ReStart");
        }
    }

    /// <summary>
    /// Opens the heart store on top of this screen, which stays open underneath.
    /// </summary>
    public void OpenHeartStore()
    {
        GameObject store;
        store = Instantiate(Resources.Load("Game/UI/HeartStore", typeof(GameObject))) as GameObject;
        store.transform.parent = store_parent.transform;
        store.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Spends one heart through the HeartController on the HUDController-tagged object, stores
    /// stage_build as the next scene in Envirement, then fades to the Loading scene.
    /// </summary>
    public void ReStart()
    {
        GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().ComsumeHeart();
        string s = "stage_build";
        Envirement.Instance.nextSceneName = s;
        StartCoroutine(GotoScene("Loading"));
    }


    /// <summary>
    /// Paid continue: the player's gem balance is checked against _gemcount; short of it, the popup
    /// offers the gem store, otherwise it asks to continue and shows the price. Example: with
    /// continueCount 1 the price is 20, so 15 gems gives the shortage popup and 20 gives the
    /// confirmation.
    /// </summary>
    public void SpendGem()
    {
        _core.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false);

        GameObject popup;
        popup = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))) as GameObject;
        popup.transform.parent = popup_parent.transform;
        popup.transform.localScale = Vector3.one;

        if (Envirement.Instance.playerInfo.gem < _gemcount)
        {
            if (Envirement.Instance.languege == "kor")
            {
                popup.GetComponent<PopupController>().Init("", "gem", "", "'젬'이 부족합니다.\n젬을 구매 하시겠습니까?", "젬 부족", "");
            }
            else if (Envirement.Instance.languege == "jap")
            {
                popup.GetComponent<PopupController>().Init("", "gem", "", "ジャム不足です。\nジャムを購入しますか?", "ジャム不足", "");
            }
            else if (Envirement.Instance.languege == "chitrad")
            {
                popup.GetComponent<PopupController>().Init("", "gem", "", "寶石不足，\n需要購買寶石嗎？", "寶石不足", "");
            }
            else if (Envirement.Instance.languege == "chisimp")
            {
                popup.GetComponent<PopupController>().Init("", "gem", "", "宝石不足，\n需要购买宝石吗？", "宝石不足", "");
            }
            else if (Envirement.Instance.languege == "frn")
            {
                popup.GetComponent<PopupController>().Init("", "gem", "", "Votre Joyau est insuffisant. Voulez-vous les acheter ? ", "Joyau insuffisant", "");
            }
            else if (Envirement.Instance.languege == "ger")
            {
                popup.GetComponent<PopupController>().Init("", "gem", "", "Ihre 'Schmuckedelsteine' reichen nicht aus Möchten Sie sie kaufen?", "Nicht ausreichende Schmuckedelsteine", "");
            }
            else if (Envirement.Instance.languege == "ital")
            {
                popup.GetComponent<PopupController>().Init("", "gem", "", "La tua Gemma è insufficiente. Vuoi acquistarne?", "Gemma insufficiente", "");
            }
            else if (Envirement.Instance.languege == "por")
            {
                popup.GetComponent<PopupController>().Init("", "gem", "", "Você tem insuficiente \"gema\" Você gostaria de as comprar?", "Gema insuficiente", "");
            }
            else if (Envirement.Instance.languege == "span")
            {
                popup.GetComponent<PopupController>().Init("", "gem", "", "Tu Gema es insuficiente ¿Deseas comprarlos?", "Gema insuficiente", "");
            }
            else if (Envirement.Instance.languege == "rus")
            {
                popup.GetComponent<PopupController>().Init("", "gem", "", "Вам не хватает 'Самоцветов'. Вы хотите приобрести их?", "Недостаточно самоцветов", "");
            }
            else
            {
                popup.GetComponent<PopupController>().Init("", "gem", "", "Your Gem is insufficient.\nWould you like to purchase them?", "Insufficient Gem", "");
            }
            popup.GetComponent<PopupController>().SetOKEvent(this.gameObject, "OpenStore");     //OpenStore
        }
        else
        {
            if (Envirement.Instance.languege == "kor")
            {
                // The price string goes in the first argument of Init.
                popup.GetComponent<PopupController>().Init(_gemcount.ToString(), "", "icon_continue2", "게임을\n이어 하시겠습니까?", "이어하기", "");
            }
            else if (Envirement.Instance.languege == "jap")
            {
                popup.GetComponent<PopupController>().Init(_gemcount.ToString(), "", "icon_continue2", "ゲームを\n継続しますか?", "コンティニュー", "");
            }
            else if (Envirement.Instance.languege == "chitrad")
            {
                popup.GetComponent<PopupController>().Init(_gemcount.ToString(), "", "icon_continue2", "要繼續遊戲嗎？", "繼續遊戲", "");
            }
            else if (Envirement.Instance.languege == "chisimp")
            {
                popup.GetComponent<PopupController>().Init(_gemcount.ToString(), "", "icon_continue2", "要继续游戏吗？", "继续游戏", "");
            }
            else if (Envirement.Instance.languege == "frn")
            {
                popup.GetComponent<PopupController>().Init(_gemcount.ToString(), "", "icon_continue2", "Voulez-vous charger jeu ?", "Continuer", "");
            }
            else if (Envirement.Instance.languege == "ger")
            {
                popup.GetComponent<PopupController>().Init(_gemcount.ToString(), "", "icon_continue2", "Möchten Sie das Spiel laden?", "Fortsetzen", "");
            }
            else if (Envirement.Instance.languege == "ital")
            {
                popup.GetComponent<PopupController>().Init(_gemcount.ToString(), "", "icon_continue2", "Vuoi caricare il gioco?", "Continua", "");
            }
            else if (Envirement.Instance.languege == "por")
            {
                popup.GetComponent<PopupController>().Init(_gemcount.ToString(), "", "icon_continue2", "Você gostaria de carregar o jogo?", "Continuar", "");
            }
            else if (Envirement.Instance.languege == "span")
            {
                popup.GetComponent<PopupController>().Init(_gemcount.ToString(), "", "icon_continue2", "¿Deseas cargar el juego?", "Continuar", "");
            }
            else if (Envirement.Instance.languege == "rus")
            {
                popup.GetComponent<PopupController>().Init(_gemcount.ToString(), "", "icon_continue2", "Вы хотите загрузить игру?", "Продолжить", "");
            }
            else
            {
                popup.GetComponent<PopupController>().Init(_gemcount.ToString(), "", "icon_continue2", "Would you like to load game?", "Continue", "");
            }
            popup.GetComponent<PopupController>().SetOKEvent(this.gameObject, "Continue");
        }
    }

    /// <summary>
    /// Called from the popup's OK; gems and the continue counter change only if ContinueGame(false)
    /// accepts, and then this screen is destroyed. If it refuses, nothing is charged and the screen
    /// stays.
    /// </summary>
    public void Continue()
    {
        if (_core.ContinueGame(false))
        {
            ++(Envirement.Instance.playerInfo.allContinueCount);
            // _gemcount was fixed in Init, so the amount taken is the price the popup showed.
            _gem.AddGem(-_gemcount);
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Free continue: a confirmation popup with no price whose OK starts the ad through
    /// ContinueFreeStart.
    /// </summary>
    public void ContinueFree()
    {
        _core.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false);

        GameObject popup;
        popup = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))) as GameObject;
        popup.transform.parent = popup_parent.transform;
        popup.transform.localScale = Vector3.one;

        if (Envirement.Instance.languege == "kor")
        {
            popup.GetComponent<PopupController>().Init("", "", "icon_continue2", "게임을 이어하시겠습니까?\n광고를 시청하세요.", "이어하기", "");
        }
        else if (Envirement.Instance.languege == "jap")
        {
            popup.GetComponent<PopupController>().Init("", "", "icon_continue2", "ゲームを継続しますか。\n広告をご覧ください。", "コンティニュー", "");
        }
        else if (Envirement.Instance.languege == "chitrad")
        {
            popup.GetComponent<PopupController>().Init("", "", "icon_continue2", "繼續遊戲嗎？\n請觀看廣告。", "繼續遊戲", "");
        }
        else if (Envirement.Instance.languege == "chisimp")
        {
            popup.GetComponent<PopupController>().Init("", "", "icon_continue2", "继续游戏吗？\n请观看广告。", "继续游戏", "");
        }
        else if (Envirement.Instance.languege == "frn")
        {
            popup.GetComponent<PopupController>().Init("", "", "icon_continue2", "Voulez-vous continuer le jeu ? Voir annonce.", "Continuer", "");
        }
        else if (Envirement.Instance.languege == "ger")
        {
            popup.GetComponent<PopupController>().Init("", "", "icon_continue2", "Möchten Sie das Spiel fortsetzen? Anzeige anschauen.", "Fortsetzen", "");
        }
        else if (Envirement.Instance.languege == "ital")
        {
            popup.GetComponent<PopupController>().Init("", "", "icon_continue2", "Vuoi continuare il gioco? Vedi la pubblicità.", "Continua", "");
        }
        else if (Envirement.Instance.languege == "por")
        {
            popup.GetComponent<PopupController>().Init("", "", "icon_continue2", "Gostaria de continuar o jogo? Veja o anúncio.", "Continuar", "");
        }
        else if (Envirement.Instance.languege == "span")
        {
            popup.GetComponent<PopupController>().Init("", "", "icon_continue2", "¿Deseas continuar el juego? Ver un anuncio.", "Continuar", "");
        }
        else if (Envirement.Instance.languege == "rus")
        {
            popup.GetComponent<PopupController>().Init("", "", "icon_continue2", "Вы хотите продолжить игру? Посмотреть рекламу.", "Продолжить", "");
        }
        else
        {
            popup.GetComponent<PopupController>().Init("", "", "icon_continue2", "Would you like to continue the game?\nSee advertisement.", "Countinue", "");
        }
        popup.GetComponent<PopupController>().SetOKEvent(this.gameObject, "ContinueFreeStart");
    }

    /// <summary>
    /// Shows the busy indicator, passing 30 seconds rather than the default 5, then hands the ad to
    /// ADController with callback method names for success and failure, which arrive on this
    /// object.
    /// </summary>
    public void ContinueFreeStart()
    {
        SetIndicator(true, 30f);
        ADController.Instance.PlayAD(this.gameObject, "ContinueFreeResult", "ContinueFreeFail");
    }

    public void ContinueFreeResult()
    {
        StartCoroutine("FreeEventSuccess");
    }

    public void ContinueFreeFail()
    {
        StartCoroutine("FreeEventFail");
    }

    /// <summary>
    /// Waits 1 second, hides the indicator and resumes with ContinueGame(true); no gems are
    /// deducted, and the counter and destruction of this screen again depend on ContinueGame
    /// accepting.
    /// </summary>
    IEnumerator FreeEventSuccess()
    {
        yield return new WaitForSeconds(1f);

        SetIndicator(false);

        if (_core.ContinueGame(true))
        {
            ++(Envirement.Instance.playerInfo.allContinueCount);
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// After 3 seconds the indicator is hidden and a network error popup is shown; no OK event is
    /// set on it.
    /// </summary>
    IEnumerator FreeEventFail()
    {
        yield return new WaitForSeconds(3f);

        SetIndicator(false);

        GameObject popup;
        popup = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))) as GameObject;
        popup.transform.parent = popup_parent.transform;
        popup.transform.localScale = Vector3.one;

        if (Envirement.Instance.languege == "kor")
        {
            popup.GetComponent<PopupController>().Init("", "error", "icon_error", "네트워크 연결에\n실패하였습니다.", "경고", "", true);
        }
        else if (Envirement.Instance.languege == "jap")
        {
            popup.GetComponent<PopupController>().Init("", "error", "icon_error", "ネットワーク連結に\n失敗しました。", "警告", "", true);
        }
        else if (Envirement.Instance.languege == "chitrad")
        {
            popup.GetComponent<PopupController>().Init("", "error", "icon_error", "網路連接失敗。", "警告", "", true);
        }
        else if (Envirement.Instance.languege == "chisimp")
        {
            popup.GetComponent<PopupController>().Init("", "error", "icon_error", "网络连接失败。", "警告", "", true);
        }
        else if (Envirement.Instance.languege == "frn")
        {
            popup.GetComponent<PopupController>().Init("", "error", "icon_error", "Impossible de se connecter au réseau", "Avertissement", "", true);
        }
        else if (Envirement.Instance.languege == "ger")
        {
            popup.GetComponent<PopupController>().Init("", "error", "icon_error", "Verbindung mit dem Netzwerk fehlgeschlagen", "Achtung", "", true);
        }
        else if (Envirement.Instance.languege == "ital")
        {
            popup.GetComponent<PopupController>().Init("", "error", "icon_error", "Impossibile connettersi alla rete", "Avvertimento", "", true);
        }
        else if (Envirement.Instance.languege == "por")
        {
            popup.GetComponent<PopupController>().Init("", "error", "icon_error", "Falha na conexão à rede", "Atenção", "", true);
        }
        else if (Envirement.Instance.languege == "span")
        {
            popup.GetComponent<PopupController>().Init("", "error", "icon_error", "Conexión a la red fallada", "Atención", "", true);
        }
        else if (Envirement.Instance.languege == "rus")
        {
            popup.GetComponent<PopupController>().Init("", "error", "icon_error", "Не удалось подключиться к сети", "Внимание ", "", true);
        }
        else
        {
            popup.GetComponent<PopupController>().Init("", "error", "icon_error", "Failed to connect to the network", "Warning", "", true);
        }
        // Switches the screen to the paid continue so the next attempt goes through SpendGem;
        // _gemcount keeps its Init value.
        continueBtn_free.SetActive(false);
        continueBtn.SetActive(true);
        gemObj.SetActive(true);
        watchadObj.SetActive(false);
    }

    /// <summary>
    /// Opens the gem store above this screen, for the shortage popup's OK.
    /// </summary>
    public void OpenStore()
    {
        GameObject store;
        store = Instantiate(Resources.Load("Game/UI/GemStore", typeof(GameObject))) as GameObject;
        store.transform.parent = store_parent.transform;
        store.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Forwards the indicator request to whichever controller sits on the HUDController-tagged
    /// object, trying WorldMenuController, then MainMenuController, then HUDController and using
    /// the first found; with no tagged object or none of these, nothing happens. Calls that hide it
    /// pass the default 5 seconds.
    /// </summary>
    void SetIndicator(bool b, float sec = 5)
    {
        GameObject obj = GameObject.FindGameObjectWithTag("HUDController");
        if (obj != null)
        {
            WorldMenuController wic = obj.GetComponent<WorldMenuController>();

            if (wic != null)
            {
                wic.SetIndicator(b, sec);
                return;
            }

            MainMenuController mic = obj.GetComponent<MainMenuController>();

            if (mic != null)
            {
                mic.SetIndicator(b, sec);
                return;
            }

            HUDController hc = obj.GetComponent<HUDController>();

            if (hc != null)
            {
                hc.SetIndicator(b, sec);
                return;
            }
        }
    }


}
