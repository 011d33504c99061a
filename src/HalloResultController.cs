/*
 * Drives the end-of-run result screen. Init reads the run's distance, air and gem counts from the
 * game controller, computes scores and rewards, grants them at once and lays out the reward panel.
 * StartResult then reveals the panels and counts each number up with sounds, and a click before it
 * finishes stops that coroutine so SkipClear can show the final state at once. The buttons lead to
 * the world map, a heart-gated restart popup, the heart store or the balloon screen, with scene
 * changes going through GotoScene.
 */
using UnityEngine;
using System.Collections;

public class HalloResultController : MonoBehaviour {
	
	HalloGameController gamecore;

    public GameObject loadObj;
    public GameObject gameover;
    [SerializeField]
    private GameObject myballoon_parent;
    public GameObject popup_parent;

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

    /// <summary>
    /// Set in Init and shown by both StartResult and SkipClear.
    /// </summary>
    private int totalScore;
    private int airScore;
    
    public GameObject infoObj;
    public GameObject rewardObj;
    public GameObject buttonObj;

    /// <summary>
    /// Blocks the click skip once it has run or once StartResult has finished.
    /// </summary>
    bool isSkip;

	[SerializeField] private AudioClip clip1;
	[SerializeField] private AudioClip clip2;
	[SerializeField] private AudioClip clip3;
	[SerializeField] private AudioClip clip4;
	[SerializeField] private AudioClip countClip;
    
    public void Init()
    {
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();
		// Loads the selected avatar's animator controller from Resources by its path; AvatarChange
		// repeats this.
		avatarObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(Envirement.Instance.GetSelectAvatar().animatorPath, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
		
		airCountNum.text = "x" + gamecore.getAir;
		gemCountNum.text = "x" + gamecore.gempicec;
		// Each air item is worth 10 and the meter value is truncated, e.g. 12 air and 345.8 meters
		// give airScore 120 and totalScore 465.
		airScore = gamecore.getAir * 10;
		totalScore = airScore + (int)gamecore.mitter;
		
		// Integer division: every 6 gem pieces make one gem, so 13 pieces give 2 and 5 give 0.
		int gem = gamecore.gempicec / 6;
		int heart = gamecore.heartCount;
		
		getGemNum.text = "+" + gem.ToString("0");
		getHeartNum.text = "+" + heart.ToString("0");
		
		// The score is stored and rewards granted here, before any animation, so skipping the
		// screen doesn't lose them.
		Envirement.Instance.playerInfo.missionScore = totalScore;
		
		gamecore.GetGem(gem);
		gamecore.GetHeart(heart);
		
		// Layout by reward: with none, the cheer-up art shows at width 360 and the avatar
		// animation is almost frozen at speed 0.01. With both, gem and heart sit side by side at
		// width 660. With one, that icon sits near x 2 at width 360.
		if(gem <= 0 && heart <= 0){
			gemObj.SetActive(false);
			heartObj.SetActive(false);
			cheerupObj.SetActive(true);
			sprite_rewardbg.width = 360;
			
			avatarObj.GetComponent<Animator>().Play("balloonAirGet");
	        avatarObj.GetComponent<Animator>().speed = 0.01f;
		}
		else if(gem > 0 && heart > 0){
			gemObj.SetActive(true);
			gemObj.transform.localPosition = new Vector3(99, -11, 0);
			heartObj.SetActive(true);
			heartObj.transform.localPosition =new Vector3(-93, -11, 0);
			cheerupObj.SetActive(false);
			sprite_rewardbg.width = 660;
		}else if(gem > 0) {
			gemObj.SetActive(true); 
			gemObj.transform.localPosition = new Vector3(2,-11,0); 
			heartObj.SetActive(false); 
			cheerupObj.SetActive(false); 
			sprite_rewardbg.width = 360; 
		}
		else if(heart > 0) {
			heartObj.SetActive(true); 
			heartObj.transform.localPosition = new Vector3(2,-11,0); 
			gemObj.SetActive(false); 
			cheerupObj.SetActive(false); 
			sprite_rewardbg.width = 360;
		}
		
        gameover.SetActive(false);
        StartCoroutine("StartResult");
    }

    void Update()
    {
        // Only the first click counts; isSkip also turns true when StartResult ends, so later
        // clicks don't replay the final state.
        if (Input.GetMouseButtonDown(0) && !isSkip)
        {
            isSkip = true;
            // StopCoroutine with a string only stops coroutines started by that name, which is how
            // Init starts StartResult.
            StopCoroutine("StartResult");
            SkipClear();
        }
    }
    
    public void SkipClear()
    {
        // StopSFX is only called here when sound effects are enabled.
        if(Envirement.Instance.isSfx)
        {
       		gamecore.StopSFX(clip1);
			gamecore.StopSFX(clip2);
			gamecore.StopSFX(clip3);
			gamecore.StopSFX(countClip);
        }
        
        gameover.SetActive(true);

        infoObj.SetActive(true);

        mitterNum.gameObject.SetActive(true);
        airScoreNum.gameObject.SetActive(true);
        totalScoreNum.gameObject.SetActive(true);

        rewardObj.SetActive(true);
        buttonObj.SetActive(true);

        // The final values match what the count-ups in StartResult end on.
        mitterNum.text = ((int)gamecore.mitter).ToString("0");
        airScoreNum.text = airScore.ToString("0");
        totalScoreNum.SetNumber(totalScore.ToString("0"));
		if(Envirement.Instance.isSfx)
		{
			// Same reward test as Init and StartResult: clip3 if any gem or heart was earned,
			// clip4 otherwise.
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

    IEnumerator StartResult()
    {

        // Timeline: after 0.5 s the game-over panel and clip1 appear, after 1 s more the info
        // panel, after 0.5 s the meter count-up. The air and total count-ups follow 0.5 s apart,
        // then after 1 s come clip2 and the reward panel.
        yield return new WaitForSeconds(0.5f);

        gameover.SetActive(true);
       	gamecore.PlaySFX(clip1, false, true);

        yield return new WaitForSeconds(1);

        infoObj.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        bool b = true;
        float c = 0;

        mitterNum.gameObject.SetActive(true);
        gamecore.PlaySFX(countClip, true, true);
        // c grows by the full target each second, so every count-up takes about 1 s whatever the
        // value; e.g. 345.8 meters rises 345.8 per second and is then clamped to 345. A zero
        // target ends on the first frame.
        while (b)
        {
            c += gamecore.mitter * Time.deltaTime;
            if(c >= gamecore.mitter)
            {
                c = (int)gamecore.mitter;
                b = false;
            }
            mitterNum.text = c.ToString("0");
            yield return new WaitForEndOfFrame();
        }
        gamecore.StopSFX(countClip);
        yield return new WaitForSeconds(0.5f);
        
        b = true;
        c = 0;
        
        airScoreNum.gameObject.SetActive(true);
        gamecore.PlaySFX(countClip, true, true);
        while (b)
        {
            // The same one-second count-up is used for the air score, then for the total.
            c += airScore * Time.deltaTime;
            if (c >= airScore)
            {
                c = airScore;
                b = false;
            }
            airScoreNum.text = c.ToString("0");
            yield return new WaitForEndOfFrame();
        }
        gamecore.StopSFX(countClip);
        yield return new WaitForSeconds(0.5f);

        b = true;
        c = 0;
        totalScoreNum.gameObject.SetActive(true);
        gamecore.PlaySFX(countClip, true, true);
        while (b)
        {
            c += totalScore * Time.deltaTime;
            if (c >= totalScore)
            {
                c = totalScore;
                b = false;
            }
            totalScoreNum.SetNumber(c.ToString("0"));
            yield return new WaitForEndOfFrame();
        }
        gamecore.StopSFX(countClip);

        yield return new WaitForSeconds(1);
		
		gamecore.PlaySFX(clip2, false, true);

        rewardObj.SetActive(true);

        yield return new WaitForSeconds(0.5f);
		// Reward sound rule matches SkipClear.
		if(Envirement.Instance.isSfx)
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

        // Marks the sequence finished so a click no longer triggers SkipClear.
        isSkip = true;

        buttonObj.SetActive(true);
    }
    
    public void WorldMap(){
    	gamecore.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
		StartCoroutine(GotoScene("WorldMenu"));
    }
    
    public void Restart()
    {
		gamecore.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
    	// The popup is created from Resources under popup_parent. Its text depends on the heart
    	// count and on Envirement.Instance.languege, falling back to English for any unlisted
    	// code.
    	GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
		obj.transform.parent = popup_parent.transform;
		obj.transform.localScale = Vector3.one;
		
		// With at least one heart, OK leads to OpenHalloGameOk; otherwise OK leads to OpenStore.
		if(Envirement.Instance.playerInfo.heart > 0){
			if(Envirement.Instance.languege == "kor"){
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "준비됐나요?", "하트 1개 사용", string.Empty, false);
			}else if(Envirement.Instance.languege == "jap"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "準備はいいですか?", "ハート1コ使用", string.Empty, false);
			}else if(Envirement.Instance.languege == "chitrad"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "準備好了嗎？", "使用1顆心", string.Empty, false);
			}else if(Envirement.Instance.languege == "chisimp"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "准备好了吗？", "使用1颗心", string.Empty, false);
			}else if(Envirement.Instance.languege == "frn"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Êtes-vous prêt?", "Utiliser 1 Cœur", string.Empty, false);
			}else if(Envirement.Instance.languege == "ger"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Sind Sie bereit?", "1 Herz verwenden", string.Empty, false);
			}else if(Envirement.Instance.languege == "ital"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Sei pronto?", "Utilizza 1 cuore", string.Empty, false);
			}else if(Envirement.Instance.languege == "por"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Você está pronto?", "Usar 1 coração", string.Empty, false);
			}else if(Envirement.Instance.languege == "span"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Está listo?", "Usa 1 corazón", string.Empty, false);
			}else if(Envirement.Instance.languege == "rus"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Вы готовы?", "Используйте 1 сердце", string.Empty, false);
			}else{	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Are you ready?", "Use 1 heart", string.Empty, false);
			}	
			// The handler is passed by method name as a string, so renaming OpenHalloGameOk means
			// updating this string.
			obj.GetComponent<PopupController>().SetOKEvent(gameObject, "OpenHalloGameOk");
		}
		else{
			if(Envirement.Instance.languege == "kor"){
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "\'하트\'가 부족합니다.\n하트를 구매하시겠습니까?", "하트 부족", string.Empty, false);
			}else if(Envirement.Instance.languege == "jap"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "‘ハート’不足です。\nハートを購入しますか?", "ハート不足", string.Empty, false);
			}else if(Envirement.Instance.languege == "chitrad"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "心不足，需要購買嗎？", "心不足", string.Empty, false);
			}else if(Envirement.Instance.languege == "chisimp"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "心不足，需要购买吗？", "心不足", string.Empty, false);
			}else if(Envirement.Instance.languege == "frn"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Votre \"Cœur\" est insuffisant. Voulez-vous en acheter?", "Cœur insuffisant", string.Empty, false);
			}else if(Envirement.Instance.languege == "ger"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Ihr \'Herz\' reicht nicht aus Möchten Sie kaufen?", "Nicht ausreichendes Herz", string.Empty, false);
			}else if(Envirement.Instance.languege == "ital"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Il tuo \'Cuore\' è insufficiente. Vuoi acquistare?", "Cuore insufficiente", string.Empty, false);
			}else if(Envirement.Instance.languege == "por"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Você tem insuficiente \"coração\". Você gostaria de comprar?", "Coração insuficiente", string.Empty, false);
			}else if(Envirement.Instance.languege == "span"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Tu \"Corazón\" es insuficiente. ¿Deseas comprar?", "Corazón insuficiente", string.Empty, false);
			}else if(Envirement.Instance.languege == "rus"){	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Вам не хватает \'Сердец\' Вы хотите приобрести?", "Недостаточно сердец", string.Empty, false);
			}else{	
				obj.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Your \'Heart\' is insufficient.\nWould you like to purchase?", "Insufficient heart", string.Empty, false);
			}
			obj.GetComponent<PopupController>().SetOKEvent(gameObject, "OpenStore");
		}
    }
    
    public void OpenHalloGameOk(){
    	// A heart is consumed only if a HUDController-tagged object with a HeartController exists,
    	// but the scene loads either way.
    	GameObject obj = GameObject.FindGameObjectWithTag("HUDController");
		if(obj != null){
			HeartController h = obj.GetComponent<HeartController>();
			if(h != null)
			{
				h.ComsumeHeart();
			}
		}
		StartCoroutine(GotoScene("HalloFly_build"));
    }
    
    public void OpenStore()
	{
		GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("Game/UI/HeartStore", typeof(GameObject)) as GameObject);
		// Expects a HUDController-tagged object with a HeartController, whose heartstore_parent
		// receives the store.
		obj.transform.parent = GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().heartstore_parent.transform;
		obj.transform.localScale = Vector3.one;
	}
    
    public void OpenMyballoon()
    {
		gamecore.PlaySFX(SFXController.SFXTYPE.CLICK_OK, false, true);
    	GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("Game/UI/Myballoon", typeof(GameObject)) as GameObject);
		obj.transform.parent = myballoon_parent.transform;
		obj.transform.localScale = Vector3.one;
		// Gives the balloon screen a reference back to this controller.
		obj.GetComponent<MyBalloonController>().h_result = this;
    }
    
    IEnumerator GotoScene(string s){
    	// Shows the loading overlay and plays its alpha tween forward, then after 1.5 s starts the
    	// async load without waiting on it.
    	loadObj.SetActive(true);
		loadObj.GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(1.5f);
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(s);
    }
    
    public void AvatarChange()
    {
		// Reloads the animator for whichever avatar Envirement reports as selected now, the same
		// way Init does.
		avatarObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(Envirement.Instance.GetSelectAvatar().animatorPath, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
    }
}
