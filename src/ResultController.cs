/*
 * Runs the stage-clear screen. Init must run first, since it looks up the game controller the
 * other methods use. It computes the air, water and total scores and the star rating, saves
 * progress, rewards and quest counts, hides all result widgets and starts ClearEffectStart, which
 * reveals them step by step with sounds and count-up numbers. A click during that sequence stops
 * it, and SkipClear shows the final state at once. The buttons then load the WorldMenu or MainMenu
 * scene, replay, or go to the next stage; the last two cost a heart and otherwise offer a purchase
 * popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class ResultController : MonoBehaviour
{
	public GameObject loadObj;

	[SerializeField]
	GameObject[] stars;
	[SerializeField]
	GameObject bi;
	[SerializeField]
	GameObject starIcon;
	[SerializeField]
	GameObject scoreInfo;
	[SerializeField]
	GameObject text_stage;
	[SerializeField]
	GameObject text_clear;
	[SerializeField]
	GameObject buttons;
	[SerializeField]
	GameObject textbox;
	[SerializeField]
	GameObject gem;
	[SerializeField]
	GameObject awesome;
	[SerializeField]
	GameObject rainbow;
	[SerializeField]
	UILabel gemCount;
	[SerializeField]
	NGUISpriteNumber totalScore;
	[SerializeField]
	UILabel airCount;
	[SerializeField]
	UILabel airScore;
	[SerializeField]
	UILabel waterCount;
	[SerializeField]
	UILabel waterScore;
	[SerializeField]
	UILabel[] timer;
	[SerializeField]
	GameObject avatarObj;

	/// <summary>
	/// These are the result buttons. On the last stage of an area, index 4 is hidden and all of
	/// them are shifted 65 units right.
	/// </summary>
	public List<GameObject> button_list;
	
	/// <summary>
	/// Air, water and total scores are computed in Init and shown by both the animated and the
	/// skipped reveal.
	/// </summary>
	int scoreA = 0, scoreW = 0, scoreT = 0;
    int getGem = 0;

	/// <summary>
	/// Star rating from 1 to 3, which is also the number of star objects shown.
	/// </summary>
	int star = 1;

	bool isSkip;

	GameController gamecore;

	public GameObject popup_parent;
	public GameObject myballoon_parent;

	public GameObject stageNum_parent;
	public NGUISpriteNumber stageNum;

	[SerializeField]
	AudioClip clip1;
	[SerializeField]
	AudioClip clip2;
	[SerializeField]
	AudioClip clip3;
	[SerializeField]
	AudioClip countClip;

	public void Init()
	{
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController>();

		airCount.text = "x" + gamecore.totalair.ToString();
		// The air score is ten per air times a stage multiplier 1.1^(stage-1) held within 1 to
		// 1000. For example, 20 air on stage 3 gives 200 * 1.21 = 242, and stages 0 and 1 both use
		// 1.
		scoreA = (int)((gamecore.totalair * 10) * (Mathf.Clamp(Mathf.Pow(1.1f, gamecore.stage-1), 1f, 1000f)));
		scoreA = (int)Mathf.Clamp(scoreA, 0, 10000000000);
		waterCount.text = "x" + gamecore.totalwater.ToString();
		// Water counts ten times as much as air, with the same multiplier: 3 water on stage 3
		// gives 300 * 1.21 = 363.
		scoreW = (int)(100 * gamecore.totalwater * (Mathf.Clamp(Mathf.Pow(1.1f, gamecore.stage-1), 1f, 1000f)));
		scoreW = (int)Mathf.Clamp(scoreW, 0, 10000000000);
		
		// PlayTime is split into minutes, seconds and hundredths, so 83.47 s shows about 01, 23,
		// 47.
		int minute = Mathf.FloorToInt(gamecore.PlayTime / 60);
		int seconds = Mathf.FloorToInt(gamecore.PlayTime % 60);
		int miliSec = Mathf.FloorToInt(gamecore.PlayTime * 100 % 100);
		
		timer[0].text = string.Format("{0:00}", minute);
		timer[1].text = string.Format("{0:00}", seconds);
		timer[2].text = string.Format("{0:00}", miliSec);
		
		// A time bonus that shrinks with play time is added: clamp(1.1*(stage-1), 1, 1000) * 1000
		// / PlayTime. For example, stage 3 in 50 s adds 2.2 * 20 = 44, so the total is 242 + 363 +
		// 44 = 649.
		scoreT = scoreA + scoreW + (int)(Mathf.Clamp(1.1f * (gamecore.stage-1), 1f, 1000f) * (1000f / gamecore.PlayTime));
		
		// Two stars need 70% of maxScore and three need 85%; with maxScore 800, a total of 560
		// earns two and 680 earns three.
		star = 1;
		if(scoreT >= gamecore.maxScore * 0.7f)	star = 2;
		if(scoreT >= gamecore.maxScore * 0.85f)	star = 3;
		
		Envirement.Instance.playerInfo.allRewardCount += gamecore.totalReward;
		Envirement.Instance.playerInfo.allFlowerCount += gamecore.GetMaxClear();
		star = Mathf.Clamp(star, 1, 3);
		
		// Mileage grows by the stars gained over the stored best and never goes down. For example,
		// 3 stars over a stored 1 adds 2, while a repeat of 2 over 2 adds 0.
		Envirement.Instance.playerInfo.mileage += Mathf.Clamp(star - Envirement.Instance.GetStageInfo(gamecore.area, gamecore.stage).starCount, 0, 3);
		
		// Gems come only from improving the stored star count, which is read here before
		// SetStageScore runs below. Reaching 2 from 0 or 1 gives 1, reaching 3 from 0 or 1 gives
		// 2, and reaching 3 from 2 gives 1.
		if(star > 1 && star > Envirement.Instance.GetStageInfo(gamecore.area, gamecore.stage).starCount)
		{
			if(star == 2)
			{
				if(Envirement.Instance.GetStageInfo(gamecore.area, gamecore.stage).starCount == 1 || 
				   Envirement.Instance.GetStageInfo(gamecore.area, gamecore.stage).starCount == 0)
				{
					getGem = 1;
				}
			}
			if(star == 3)
			{
				if(Envirement.Instance.GetStageInfo(gamecore.area, gamecore.stage).starCount == 1 || 
				   Envirement.Instance.GetStageInfo(gamecore.area, gamecore.stage).starCount == 0)
				{
					getGem = 2;
				}
				else if(Envirement.Instance.GetStageInfo(gamecore.area, gamecore.stage).starCount == 2)
				{
					getGem = 1;
				}
			}
		}
		
		// Bonus gems from the controller are added whether or not the stars improved.
		getGem += gamecore.GetBonusGem();

		SocialController.Instance.SetAchivStar(Envirement.Instance.GetAllStar());
		// Cleared stages are summed over every area for the stage achievement.
		int clearStage = 0;
		for(int i=0;i<Envirement.Instance.maxArea;i++)
		{
			clearStage += Envirement.Instance.GetArea(i).GetAreaClearStage();
		}
		SocialController.Instance.SetAchivStage(clearStage);

		Envirement.Instance.SetStageScore(gamecore.area, gamecore.stage, scoreT, star);
		Envirement.Instance.SetStageOpen(gamecore.area, gamecore.stage+1);

		// Shows stage + 1 padded to two digits, for example 05.
		stageNum.SetNumber( (gamecore.stage + 1).ToString("00"));		

		avatarObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(Envirement.Instance.GetSelectAvatar().animatorPath) as RuntimeAnimatorController;

		// Every reveal widget is hidden here so that ClearEffectStart and SkipClear can turn them
		// on in order.
		text_stage.SetActive(false);
		stageNum_parent.SetActive(false);
		text_clear.SetActive(false);
		scoreInfo.SetActive(false);

		airScore.gameObject.SetActive(false);
		waterScore.gameObject.SetActive(false);
		rainbow.SetActive(false);
		totalScore.gameObject.SetActive(false);

		textbox.SetActive(false);
		starIcon.SetActive(false);
		for(int i=0;i<3;i++)
			stars[i].SetActive(false);

		awesome.SetActive(false);
		gem.SetActive(false);
		buttons.SetActive(false);


		StartCoroutine("ClearEffectStart");

		// On an area's last stage, the fifth button is hidden and every button shifts 65 units
		// right.
		if(gamecore.stage >= Envirement.Instance.GetArea(gamecore.area).stages.Count-1)
		{
			button_list[4].SetActive(false);
			for(int i=0;i<button_list.Count;i++)
			{
				button_list[i].transform.localPosition += Vector3.right * 65f;
			}
		}

		if(getGem > 0)
			gamecore.GetGem(getGem);
        
        // Quest 2 gains one per clear until its count reaches 5, and quest 3 gains the earned
        // stars until it reaches 10.
        if(Envirement.Instance.playerInfo.isQuest2Count < 5)
			Envirement.Instance.playerInfo.QuestAddCount(1, 1);
		if(Envirement.Instance.playerInfo.isQuest3Count < 10)
			Envirement.Instance.playerInfo.QuestAddCount(2, star);
	}

	void Update()
	{
		// The first press stops the timed reveal and jumps to its end; isSkip is also set when the
		// reveal ends on its own, so later presses do nothing.
		if(Input.GetMouseButtonDown(0))
		{
			if (!isSkip) 
			{
				isSkip = true;
				StopCoroutine("ClearEffectStart");
				SkipClear();
			}
		}
	}

	public void AvatarChange()
	{
		// Reloads the avatar animator from the currently selected avatar's path, as Init does.
		avatarObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(Envirement.Instance.GetSelectAvatar().animatorPath) as RuntimeAnimatorController;
	}

	public void SkipClear()
	{
		// Any sound the reveal may still be playing is stopped, but only when sound effects are
		// enabled.
		if(Envirement.Instance.isSfx)
		{
			gamecore.StopSFX(clip1);
			gamecore.StopSFX(clip2);
			gamecore.StopSFX(clip3);
			gamecore.StopSFX(countClip);
		}

		text_stage.SetActive(true);
		stageNum_parent.SetActive(true);		
		// Each stage-number sprite gets alpha 1 so the number is fully visible at once.
		for(int i=0;i<stageNum.nsprites.Count;i++)
		{
			stageNum.nsprites[i].alpha = 1f;
		}

		text_clear.SetActive(true);
		scoreInfo.SetActive(true);

		airScore.gameObject.SetActive(true);
		airScore.text = scoreA.ToString();
		waterScore.gameObject.SetActive(true);
		waterScore.text = scoreW.ToString();
		rainbow.SetActive(true);
		totalScore.gameObject.SetActive(true);
		totalScore.SetNumber((scoreT).ToString("0"));

		if(avatarObj.GetComponent<Animator>() != null)
		{
			avatarObj.GetComponent<Animator>().speed = 0.2f;
			avatarObj.GetComponent<Animator>().Play("balloonGameClear");
		}

		bi.SetActive(true);

		textbox.SetActive(true);
		awesome.SetActive(true);

		starIcon.SetActive(true);
		for(int i=0;i<star;i++)
		{
			stars[i].SetActive(true);
		}

		// A gem reward replaces the awesome banner with the gem count, for example +2.
		if(getGem > 0)
		{
			awesome.SetActive(false);
			gem.SetActive(true);
			gemCount.text = string.Format("+{0}", getGem);
		}
			
		buttons.SetActive(true);

		//// sfx ////
		gamecore.PlaySFX(clip3);
		////////////
	}

	IEnumerator ClearEffectStart()
	{
		// Timeline: the stage text, number and clear text appear after 1.0, 0.2 and 0.2 s, each
		// with clip1, and the score panel follows after 0.5 s.
		yield return new WaitForSeconds(1.0f);

		//// sfx ////
		gamecore.PlaySFX(clip1);
		////////////

		text_stage.SetActive(true);

		yield return new WaitForSeconds(0.2f);
		//// sfx ////
		gamecore.PlaySFX(clip1);
		////////////

		stageNum_parent.SetActive(true);

		yield return new WaitForSeconds(0.2f);
		//// sfx ////
		gamecore.PlaySFX(clip1);
		////////////
		text_clear.SetActive(true);

		yield return new WaitForSeconds(0.5f);
		scoreInfo.SetActive(true);

		airScore.gameObject.SetActive(true);
		float aS = 0f;
		//// sfx ////
		gamecore.PlaySFX(countClip, true);
		////////////
		while(aS != scoreA)
		{
			// Adding scoreA per second of frame time makes each count-up take about one second
			// whatever the score. The clamp lands exactly on scoreA so the inequality loop ends,
			// and a score of 0 skips the loop. For example, 242 at 60 fps adds about 4 per frame.
			aS += scoreA * Time.deltaTime;
			if(aS >= scoreA)
				aS = scoreA;

			airScore.text = ((int)aS).ToString("0");
			yield return new WaitForEndOfFrame();
		}
		gamecore.StopSFX(countClip);

		yield return new WaitForSeconds(0.5f);
		waterScore.gameObject.SetActive(true);
		float wS = 0f;
		//// sfx ////
		gamecore.PlaySFX(countClip, true);
		////////////
		while(wS != scoreW)
		{
			// Same one-second count-up, here for the water score.
			wS += scoreW * Time.deltaTime;
			if(wS >= scoreW)
				wS = scoreW;
			
			waterScore.text = ((int)wS).ToString("0");
			yield return new WaitForEndOfFrame();
		}
		gamecore.StopSFX(countClip);

		yield return new WaitForSeconds(0.5f);
		totalScore.gameObject.SetActive(true);
		float tS = 0f;
		//// sfx ////
		gamecore.PlaySFX(countClip, true);
		////////////
		while(tS != scoreT)
		{
			// Same one-second count-up, here for the total score.
			tS += scoreT * Time.deltaTime;
			if(tS >= scoreT)
				tS = scoreT;
			
			totalScore.SetNumber( ((int)tS).ToString("0"));
			yield return new WaitForEndOfFrame();
		}
		gamecore.StopSFX(countClip);

		yield return new WaitForSeconds(0.5f);
		starIcon.SetActive(true);
		// Stars appear one at a time, 0.4 s apart, up to the rating.
		for(int i=0;i<star;i++)
		{
			stars[i].SetActive(true);
			yield return new WaitForSeconds(0.4f);
		}

		//// sfx ////
		gamecore.PlaySFX(clip2);
		////////////
		if(avatarObj.GetComponent<Animator>() != null)
		{
			avatarObj.GetComponent<Animator>().speed = 0.2f;
			avatarObj.GetComponent<Animator>().Play("balloonGameClear");
		}

		rainbow.SetActive(true);

		textbox.SetActive(true);
		awesome.SetActive(true);

		yield return new WaitForSeconds(0.5f);

		//// sfx ////
		gamecore.PlaySFX(clip3);
		////////////

		isSkip = true;

		// The reveal is done and isSkip above disables click skipping; the gem or awesome banner
		// and the buttons then appear as in SkipClear.
		bi.SetActive(true);

		if(getGem > 0)
		{
			awesome.SetActive(false);
			gem.SetActive(true);
			gemCount.text = string.Format("+{0}", getGem);
		}
			
		buttons.SetActive(true);
	}

	
	public void WorldMap()
	{
		gamecore.PlaySFX(SFXController.SFXTYPE.CLICK_OK);
		StartCoroutine(GotoScene("WorldMenu"));
	}

	public void Stage()
	{
		gamecore.PlaySFX(SFXController.SFXTYPE.CLICK_OK);
		StartCoroutine(GotoScene("MainMenu"));
	}

	IEnumerator GotoScene(string s)
	{
		// Fades in the loading cover, then after 1.5 s starts loading the scene asynchronously.
		loadObj.SetActive(true);
		loadObj.GetComponent<TweenAlpha>().PlayForward();

		yield return new WaitForSeconds(1.5f);
		SceneManager.LoadSceneAsync (s);
	}

	public void ReStart()
	{
		gamecore.PlaySFX(SFXController.SFXTYPE.CLICK_OK);

		// Replaying costs one heart; with none left, a purchase popup opens instead.
		if(Envirement.Instance.playerInfo.heart > 0)
		{
			GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().ComsumeHeart();

			string scene = "stage_build";
			
			// Selects this stage again, clamped to the area's stage range, records stage_build as
			// the next scene and goes to the Loading scene.
			Envirement.Instance.GetArea(gamecore.area).selectStage = Mathf.Clamp(gamecore.stage, 0, Envirement.Instance.GetArea(gamecore.area).stages.Count-1);
			Envirement.Instance.nextSceneName = scene;
			
			StartCoroutine(GotoScene("Loading"));
		}
		else
		{
			GameObject popup = GameObject.Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject) as GameObject;
			popup.transform.parent = popup_parent.transform;
			popup.transform.localScale = Vector3.one;
			
			// The popup text is picked by language code, with English for any unlisted code.
			if(Envirement.Instance.languege == "kor")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "'하트'가 부족합니다.\n하트를 구매하시겠습니까?", "하트 부족", string.Empty, false);
			else if(Envirement.Instance.languege == "jap")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "‘ハート’不足です。\nハートを購入しますか?", "ハート不足", string.Empty, false);
			else if(Envirement.Instance.languege == "chitrad")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "心不足，需要購買嗎？", "心不足", string.Empty, false);
			else if(Envirement.Instance.languege == "chisimp")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "心不足，需要购买吗？", "心不足", string.Empty, false);
			else if(Envirement.Instance.languege == "frn")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Votre \"Cœur\" est insuffisant. Voulez-vous en acheter?", "Cœur insuffisant", string.Empty, false);
			else if(Envirement.Instance.languege == "ger")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Ihr 'Herz' reicht nicht aus Möchten Sie kaufen?", "Nicht ausreichendes Herz", string.Empty, false);
			else if(Envirement.Instance.languege == "ital")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Il tuo 'Cuore' è insufficiente. Vuoi acquistare?", "Cuore insufficiente", string.Empty, false);
			else if(Envirement.Instance.languege == "por")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Você tem insuficiente \"coração\". Você gostaria de comprar?", "Coração insuficiente", string.Empty, false);
			else if(Envirement.Instance.languege == "span")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Tu \"Corazón\" es insuficiente. ¿Deseas comprar?", "Corazón insuficiente", string.Empty, false);
			else if(Envirement.Instance.languege == "rus")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Вам не хватает 'Сердец' Вы хотите приобрести?", "Недостаточно сердец", string.Empty, false);
			else
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Your 'Heart' is insufficient.\nWould you like to purchase?", "Insufficient heart", string.Empty, false);

			// Confirming the popup calls OpenStore on this object.
			popup.GetComponent<PopupController>().SetOKEvent(gameObject, "OpenStore");
		}
	}

	public void OpenStore()
	{
		// Creates the heart store under the HUD heart controller's store parent, at unit scale.
		GameObject heartStore = GameObject.Instantiate(Resources.Load("Game/UI/HeartStore", typeof(GameObject)) as GameObject) as GameObject;
		heartStore.transform.parent = GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().heartstore_parent.transform;
		heartStore.transform.localScale = Vector3.one;
	}

	public void OpenMyballoon()
	{
		GameObject popup = GameObject.Instantiate(Resources.Load("Game/UI/Myballoon", typeof(GameObject)) as GameObject) as GameObject;
		popup.transform.parent = myballoon_parent.transform;
		popup.transform.localScale = Vector3.one;
		popup.GetComponent<MyBalloonController>().result = this;
	}

	public void NextStage()
	{
		gamecore.PlaySFX(SFXController.SFXTYPE.CLICK_OK);

		if(Envirement.Instance.playerInfo.heart > 0)
		{
			GameObject.FindGameObjectWithTag("HUDController").GetComponent<HeartController>().ComsumeHeart();

			string scene = "stage_build";

			// Unlike ReStart, this leaves the area's selectStage unchanged and only sets the next
			// scene.
			Envirement.Instance.nextSceneName = scene;
			
			StartCoroutine(GotoScene("Loading"));
		}
		else
		{
			GameObject popup = GameObject.Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject) as GameObject;
			popup.transform.parent = popup_parent.transform;
			popup.transform.localScale = Vector3.one;
			
			// Same heart-shortage popup as in ReStart.
			if(Envirement.Instance.languege == "kor")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "'하트'가 부족합니다.\n하트를 구매하시겠습니까?", "하트 부족", string.Empty, false);
			else if(Envirement.Instance.languege == "jap")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "‘ハート’不足です。\nハートを購入しますか?", "ハート不足", string.Empty, false);
			else if(Envirement.Instance.languege == "chitrad")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "心不足，需要購買嗎？", "心不足", string.Empty, false);
			else if(Envirement.Instance.languege == "chisimp")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "心不足，需要购买吗？", "心不足", string.Empty, false);
			else if(Envirement.Instance.languege == "frn")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Votre \"Cœur\" est insuffisant. Voulez-vous en acheter?", "Cœur insuffisant", string.Empty, false);
			else if(Envirement.Instance.languege == "ger")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Ihr 'Herz' reicht nicht aus Möchten Sie kaufen?", "Nicht ausreichendes Herz", string.Empty, false);
			else if(Envirement.Instance.languege == "ital")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Il tuo 'Cuore' è insufficiente. Vuoi acquistare?", "Cuore insufficiente", string.Empty, false);
			else if(Envirement.Instance.languege == "por")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Você tem insuficiente \"coração\". Você gostaria de comprar?", "Coração insuficiente", string.Empty, false);
			else if(Envirement.Instance.languege == "span")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Tu \"Corazón\" es insuficiente. ¿Deseas comprar?", "Corazón insuficiente", string.Empty, false);
			else if(Envirement.Instance.languege == "rus")
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Вам не хватает 'Сердец' Вы хотите приобрести?", "Недостаточно сердец", string.Empty, false);
			else
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3", "Your 'Heart' is insufficient.\nWould you like to purchase?", "Insufficient heart", string.Empty, false);
			
			popup.GetComponent<PopupController>().SetOKEvent(gameObject, "OpenStore");
		}
	}
}
