/*
 * Offers two rewarded-ad gem bonuses from the store, plus a localized network-error popup. Each
 * bonus runs the same chain, wired together by method-name strings. The ShowRewardedAdInFreeGem
 * method checks its flag on Envirement.Instance.playerInfo and opens a localized confirm popup.
 * The popup's OK event calls ShowAdFreeGem, which shows the busy indicator and plays an ad that
 * names FreeGemResult as its success callback. That starts the FreeGemEvent coroutine, which sets
 * a cooldown timer and grants the gems. The second chain differs only in its flag, its timer
 * setter and a reward of one gem instead of two.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public partial class StoreItem : MonoBehaviour {

	/// <summary>
	/// Re-runs ADController.Instance.Init(), waits three seconds and clears the indicator. It then
	/// opens an error-styled popup (error frame, icon_error) saying the network connection failed,
	/// in the player's language. Unlike the offer popups, it passes true as the last Init argument
	/// and registers no OK event.
	/// </summary>
	IEnumerator FreeGetFail() {
		ADController.Instance.Init();
		yield return new WaitForSeconds(3.0f);
		SetIndicator(false);
		// The prefab is loaded by Resources path on each call, so every call adds a new popup
		// instance. Assigning transform.parent directly keeps the world scale, so localScale is
		// reset to one right after.
		GameObject popup_prefab = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))) as GameObject;
		popup_prefab.transform.parent = popup.transform;
		popup_prefab.transform.localScale = Vector3.one;
		// Language codes are compared as exact strings, and any code not listed here falls through
		// to the English branch at the end.
		if (Envirement.Instance.languege == "kor") {
			popup_prefab.GetComponent<PopupController> ().Init (string.Empty, "error", "icon_error", "네트워크 연결에\n실패하였습니다.", "경고", string.Empty, true);
		} else if (Envirement.Instance.languege == "jap") {
			popup_prefab.GetComponent<PopupController> ().Init (string.Empty, "error", "icon_error", "ネットワーク連結に\n失敗しました。", "警告", string.Empty, true);
		} else if (Envirement.Instance.languege == "chitrad") {
			popup_prefab.GetComponent<PopupController> ().Init (string.Empty, "error", "icon_error", "網路連接失敗。", "警告", string.Empty, true);
		} else if (Envirement.Instance.languege == "chisimp") {
			popup_prefab.GetComponent<PopupController> ().Init (string.Empty, "error", "icon_error", "网络连接失败。", "警告", string.Empty, true);
		} else if (Envirement.Instance.languege == "frn") {
			popup_prefab.GetComponent<PopupController> ().Init (string.Empty, "error", "icon_error", "Impossible de se connecter au réseau", "Avertissement", string.Empty, true);
		} else if (Envirement.Instance.languege == "ger") {
			popup_prefab.GetComponent<PopupController> ().Init (string.Empty, "error", "icon_error", "Verbindung mit dem Netzwerk fehlgeschlagen", "Achtung", string.Empty, true);
		} else if (Envirement.Instance.languege == "ital") {
			popup_prefab.GetComponent<PopupController> ().Init (string.Empty, "error", "icon_error", "Impossibile connettersi alla rete", "Avvertimento", string.Empty, true);
		} else if (Envirement.Instance.languege == "por") {
			popup_prefab.GetComponent<PopupController> ().Init (string.Empty, "error", "icon_error", "Falha na conexão à rede", "Atenção", string.Empty, true);
		} else if (Envirement.Instance.languege == "span") {
			popup_prefab.GetComponent<PopupController> ().Init (string.Empty, "error", "icon_error", "Conexión a la red fallada", "Atención", string.Empty, true);
		} else if (Envirement.Instance.languege == "rus") {
			popup_prefab.GetComponent<PopupController> ().Init (string.Empty, "error", "icon_error", "Не удалось подключиться к сети", "Внимание ", string.Empty, true);
		} else {
			popup_prefab.GetComponent<PopupController> ().Init (string.Empty, "error", "icon_error", "Failed to connect to the network", "Warning", string.Empty, true);
		}
	}
		
	/// <summary>
	/// Does nothing unless isWatchADGem is set, so the click sound and popup appear only when the
	/// first bonus is available. The popup's OK button, not this method, is what starts the ad.
	/// </summary>
	public void ShowRewardedAdInFreeGem() {
		if (Envirement.Instance.playerInfo.isWatchADGem) {
			GameObject.FindGameObjectWithTag ("SFX").GetComponent<SFXController> ().PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
			GameObject popup_prefab = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
			popup_prefab.transform.parent = popup.transform;
			popup_prefab.transform.localScale = Vector3.one;

			if (Envirement.Instance.languege == "kor") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "무료 젬을 받으시겠습니까?\n광고를 시청 하세요.", "무료 보상", string.Empty, false);
			} else if (Envirement.Instance.languege == "jap") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "無料ジャムをゲットしましょう。\n広告を見てください。", "無料報賞", string.Empty, false);
			} else if (Envirement.Instance.languege == "chitrad") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "快來獲得免費寶石吧!\n請觀看廣告。", "免費獎勵", string.Empty, false);
			} else if (Envirement.Instance.languege == "chisimp") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "快来获得免费宝石吧!\n请观看广告。", "免费奖励", string.Empty, false);
			} else if (Envirement.Instance.languege == "frn") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "Souhaitez-vous obtenir Joyau gratuitement ? Voir annonce.", "Récompense gratuite", string.Empty, false);
			} else if (Envirement.Instance.languege == "ger") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "Möchten Sie den Schmuckedelstein gratis erhalten? Anzeige anschauen.", "Kostenlose Belohnung", string.Empty, false);
			} else if (Envirement.Instance.languege == "ital") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "Vuoi ricevere una Gemma gratis? Vedi la pubblicità.", "Premio gratuito", string.Empty, false);
			} else if (Envirement.Instance.languege == "por") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "Gostaria de obter uma Gema livre? Veja o anúncio.", "Recompensa gratuita", string.Empty, false);
			} else if (Envirement.Instance.languege == "span") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "¿Deseas conseguir el Gema gratis? Ver un anuncio.", "Recompemsa gratuita", string.Empty, false);
			} else if (Envirement.Instance.languege == "rus") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "Вы хотите получить бесплатные Самоцветы? Посмотреть рекламу.", "Бесплатная награда", string.Empty, false);
			} else {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "Would you like to get free Gem? See advertisement.", "Free reward", string.Empty, false);
			}

			// The OK callback is named by string, so renaming ShowAdFreeGem means changing this
			// literal too.
			popup_prefab.GetComponent<PopupController> ().SetOKEvent (this.gameObject, "ShowAdFreeGem");
		}
	}

	/// <summary>
	/// Passes 30 seconds rather than SetIndicator's default of 5 while the ad plays. PlayAD reports
	/// back by method name: FreeGemResult on success, FailResult otherwise.
	/// </summary>
	public void ShowAdFreeGem() {
		SetIndicator(true, 30.0f);
		ADController.Instance.PlayAD (this.gameObject, "FreeGemResult", "FailResult");
	}

	public void FreeGemResult() {
		// This is PlayAD's success target. The grant runs in a coroutine so it can wait before
		// touching the indicator and HUD.
		StartCoroutine ("FreeGemEvent");
	}

	IEnumerator FreeGemEvent() {
		// The cooldown is set before any gems are added and uses local time, so a reward given now
		// sets the timer to one hour later.
		Envirement.Instance.SetADTimerGem(System.DateTime.Now.AddMinutes(60.0d));
		yield return new WaitForSeconds (0.2f);
		SetIndicator (false);
		// Grants two gems through the HUD's GemController and then calls Init on that same
		// component. Both lookups go through the HUDController tag.
		GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (2);
		GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController>().Init();
	}

	/// <summary>
	/// Same popup and texts as the first offer, but gated by isWatchADGem2 and wired to
	/// ShowAdFreeGem2.
	/// </summary>
	public void ShowRewardedAdInFreeGem2() {
		if (Envirement.Instance.playerInfo.isWatchADGem2) {
			GameObject.FindGameObjectWithTag ("SFX").GetComponent<SFXController> ().PlayOneShot (SFXController.SFXTYPE.CLICK_OK, true);
			GameObject popup_prefab = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
			popup_prefab.transform.parent = popup.transform;
			popup_prefab.transform.localScale = Vector3.one;

			if (Envirement.Instance.languege == "kor") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "무료 젬을 받으시겠습니까?\n광고를 시청 하세요.", "무료 보상", string.Empty, false);
			} else if (Envirement.Instance.languege == "jap") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "無料ジャムをゲットしましょう。\n広告を見てください。", "無料報賞", string.Empty, false);
			} else if (Envirement.Instance.languege == "chitrad") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "快來獲得免費寶石吧!\n請觀看廣告。", "免費獎勵", string.Empty, false);
			} else if (Envirement.Instance.languege == "chisimp") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "快来获得免费宝石吧!\n请观看广告。", "免费奖励", string.Empty, false);
			} else if (Envirement.Instance.languege == "frn") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "Souhaitez-vous obtenir Joyau gratuitement ? Voir annonce.", "Récompense gratuite", string.Empty, false);
			} else if (Envirement.Instance.languege == "ger") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "Möchten Sie den Schmuckedelstein gratis erhalten? Anzeige anschauen.", "Kostenlose Belohnung", string.Empty, false);
			} else if (Envirement.Instance.languege == "ital") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "Vuoi ricevere una Gemma gratis? Vedi la pubblicità.", "Premio gratuito", string.Empty, false);
			} else if (Envirement.Instance.languege == "por") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "Gostaria de obter uma Gema livre? Veja o anúncio.", "Recompensa gratuita", string.Empty, false);
			} else if (Envirement.Instance.languege == "span") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "¿Deseas conseguir el Gema gratis? Ver un anuncio.", "Recompemsa gratuita", string.Empty, false);
			} else if (Envirement.Instance.languege == "rus") {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "Вы хотите получить бесплатные Самоцветы? Посмотреть рекламу.", "Бесплатная награда", string.Empty, false);
			} else {
				popup_prefab.GetComponent<PopupController> ().Init (string.Empty, string.Empty, string.Empty, "Would you like to get free Gem? See advertisement.", "Free reward", string.Empty, false);
			}

			popup_prefab.GetComponent<PopupController> ().SetOKEvent (this.gameObject, "ShowAdFreeGem2");
		}
	}

	public void ShowAdFreeGem2() {
		SetIndicator(true, 30.0f);
		// Success routes to FreeGemResult2, while failure shares the FailResult callback with the
		// first offer.
		ADController.Instance.PlayAD (this.gameObject, "FreeGemResult2", "FailResult");
	}

	public void FreeGemResult2() {
		StartCoroutine ("FreeGemEvent2");
	}

	IEnumerator FreeGemEvent2() {
		// Uses SetADTimerGem2, so each offer keeps its own one-hour cooldown; this offer grants a
		// single gem.
		Envirement.Instance.SetADTimerGem2(System.DateTime.Now.AddMinutes(60.0d));
		yield return new WaitForSeconds (0.2f);
		SetIndicator (false);
		GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (1);
		GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController>().Init();
	}

	/// <summary>
	/// Routes the busy indicator to whichever menu controller sits on the HUDController-tagged
	/// object. It checks WorldMenuController, then MainMenuController, then HUDController, and uses
	/// only the first match. Nothing happens if the object or all three components are absent. sec
	/// defaults to 5 and is passed through unchanged.
	/// </summary>
	private void SetIndicator(bool b, float sec = 5.0f) {
		GameObject hud = GameObject.FindGameObjectWithTag("HUDController");
		if (hud != null) {
			WorldMenuController wm = hud.GetComponent<WorldMenuController>();
			if (wm != null) {
				wm.SetIndicator(b, sec);
			} else {
				MainMenuController mm = hud.GetComponent<MainMenuController>();
				if (mm != null) {
					mm.SetIndicator(b, sec);
				} else {
					HUDController hc = hud.GetComponent<HUDController>();
					if (hc != null) {
						hc.SetIndicator(b, sec);
					}
				}  
			}
		}
	}
}
