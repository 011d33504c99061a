/*
 * Shows the heart store popup: the ad-watch badge or a countdown to the next allowed ad, plus a
 * tutorial on the first visit. Start pushes the HEART_STORE focus, fills the gem and heart
 * displays and sets up the countdown. Update switches between badge and countdown as the player's
 * isWatchAD flag changes and ticks the timer down. Close pops the focus again, so Escape only
 * closes this popup while it is the top focus and the tutorial is hidden.
 */
using UnityEngine;

public class HeartStoreController : MonoBehaviour {

	[SerializeField]
	private GemInfo geminfo;
	[SerializeField]
	private HeartInfo heartinfo;
	[SerializeField]
	private GameObject popup_parent;

	[SerializeField]
	private GameObject sprite_watchad;
	[SerializeField]
	private GameObject label_adtimer;
	[SerializeField]
	private UILabel label_adtimer_m;
	[SerializeField]
	private UILabel label_adtimer_s;

   
	[SerializeField]
	private GameObject tutorial;


    /// <summary>
    /// Seconds left until an ad may be watched, clamped to 0–3600. It is computed from
    /// playerInfo.adTimer and then counted down with frame time, not re-read every frame.
    /// </summary>
    private float adtimer;

	// Use this for initialization
	void Start () {
		// Pairs with PopFocus in Close. Update compares isFocus to HEART_STORE, so Escape is
		// ignored while another popup has pushed its own focus above this one.
		Envirement.Instance.PushFocus(Envirement.Focus.HEART_STORE);
		geminfo.Init();
		heartinfo.Init();
        // Sets the first frame's state. Update keeps it in sync afterwards, only touching objects
        // whose active state differs.
        if (Envirement.Instance.playerInfo.isWatchAD) {
			sprite_watchad.SetActive(true);
			label_adtimer.SetActive(false);
		}
		else {
			sprite_watchad.SetActive(false);
			label_adtimer.SetActive(true);
		}

		// 광고 타이머 세팅
		adtimer = Mathf.Clamp((float)(Envirement.Instance.playerInfo.adTimer-System.DateTime.Now).TotalSeconds, 0f, 3600f);
		// Cast first, then divide: 125 seconds gives (int)125/60 = 2 and 125%60 = 5, shown as "02"
		// and "05". A past adTimer clamps to 0 and shows "00" "00".
		label_adtimer_m.text = string.Format("{0:00}", (int)adtimer/60);
		label_adtimer_s.text = string.Format("{0:00}", (int)adtimer%60);

		// 튜토리얼 팝업 보여야 하는지 체크 (TutorialHeartStore : 0 => 아직 보여준 적 없음, 1 => 한 번 보여줌)
		if (Envirement.Instance.playerInfo.TutorialHeartStore == 0) {
			// The flag is set before the tutorial is shown, so it appears only on the first visit,
			// even if the store is closed before the tutorial is dismissed.
			Envirement.Instance.playerInfo.TutorialHeartStore = 1;
            // Picks the tutorial text by language code. Any code not matched below falls through
            // to the English text.
            if (Envirement.Instance.languege.Equals("kor"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "하트는 게임 실행 시 1개씩 사용되며,\n20분에 1개씩 최대 5개까지 무료로충전됩니다.\n광고 시청과 젬으로 구매할 수 있습니다.";
            }
            else if (Envirement.Instance.languege.Equals("jap"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "‘ハート’はゲームを実行する際に1コずつ使用され、20分に1コずつ、最大 5コまで無料チャージされます。\n広告視聴と'ジャム’で購入できます。";
            }
            else if (Envirement.Instance.languege.Equals("chisimp"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "每进行一次游戏消耗一颗心，\n每20分钟赠送一颗，最多5颗。\n广告收看和“宝石”可以购买。";
            }
            else if (Envirement.Instance.languege.Equals("chitrad"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "每進行一次遊戲消耗一顆心，\n每20分鐘贈送一顆，最多5顆。\n廣告收看和“寶石”可以購買。";
            }
            else if (Envirement.Instance.languege == "frn")
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Le «Cœur» est dépensé de 1 à chaque jeu que vous jouez, et il est rempli librement jusqu'à 5 dans toutes les 20 minutes. Vous pouvez également L'acheter avec Joyau ou acquérir en voyant l'annonce.";
            }
            else if (Envirement.Instance.languege == "ger")
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "In jedem Spiel wenden Sie ein 'Herz' auf, das bis 5 alle 20 Minuten gratis aufgefüllt wird. Sie können es auch mit einem Schmuckedelstein kaufen oder sich durch Voraufführung der Anzeige holen.";
            }
            else if (Envirement.Instance.languege == "ital")
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Il 'Cuore' è speso 1 in ogni partita si gioca, e si reintegra gratis fino a 5 ogni 20 minuti. Puoi anche acquistarlo con la Gemma o riceverlo guardando la pubblicità.";
            }
            else if (Envirement.Instance.languege == "por")
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "1 \"coração\" é gasto em cada jogo que você joga, e é pode ser livremente reabastecido até 5 cada 20 minutos. Você também pode comprá-lo com uma Gema ou adquiri-lo por ver o anúncio.";
            }
            else if (Envirement.Instance.languege == "span")
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "El \"corazón\" se gasta 1 en cada juego, y se llena libremente hasta 5 cada 20 minutos. También puedes comprarlos con Gema o adquirirlos mirando anuncios.";
            }
            else if (Envirement.Instance.languege == "rus")
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "В каждой игре вы тратите 1 'сердце', которое бесплатно восполняется до 5 каждые 20 минут. Вы можете также приобрести его за самоцвет или путем просмотра рекламы.";
            }
            else
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "The 'Heart' is spent by 1 in each game you play, and it is filled freely until 5 in each 20 minutes. You may also purchase it with Gem or acquire it by seeing the advertisement.";
            }

            // While the tutorial object is active, Escape does not close the store (see Update).
            tutorial.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// 팝업 off
		if(Input.GetKeyDown(KeyCode.Escape)) {
			// Both checks are needed: another popup may own the focus, and an open tutorial must
			// be dismissed before Escape can close the store.
			if(Envirement.Instance.isFocus == Envirement.Focus.HEART_STORE && !tutorial.activeSelf) {
				Close();
			}
		}

		// 광게시청 가능하면 남은 시간 표시 없애고 시청 가능 표시하기
		if(Envirement.Instance.playerInfo.isWatchAD) {
			if(!sprite_watchad.activeSelf)
				sprite_watchad.SetActive(true);
			if(label_adtimer.activeSelf)
				label_adtimer.SetActive(false);
		}
		else {
			if(sprite_watchad.activeSelf)
				sprite_watchad.SetActive(false);
			if(!label_adtimer.activeSelf) {
				// The countdown only becomes visible again after an ad was watched, so the old
				// value is stale and adtimer is recomputed from adTimer.
				label_adtimer.SetActive(true);
				
				// 광고 타이머 세팅
				adtimer = Mathf.Clamp((float)(Envirement.Instance.playerInfo.adTimer-System.DateTime.Now).TotalSeconds, 0f, 3600f);
			}
			
			// The last tick can take adtimer slightly below zero. For example, -0.3 casts to 0, so
			// the labels read "00" and then stop updating.
			if(adtimer > 0) {
				adtimer -= Time.deltaTime;
				label_adtimer_m.text = string.Format("{0:00}", (int)adtimer/60);
				label_adtimer_s.text = string.Format("{0:00}", (int)adtimer%60);
			}
		}
	}

	// 팝업 사라짐
	public void Close () {
        // Pops the focus pushed in Start before destroying. The cancel sound relies on an object
        // tagged "SFX" carrying an SFXController.
        Envirement.Instance.PopFocus();
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL, true, 0f);
		
        Destroy(gameObject);
	}
}
