/*
 * Runs a popup that spends gems to raise the player's maximum air or water, depending on type.
 * Start pushes the BUILDUP focus, and Close or the end of the effect pops it, so Escape only
 * closes this popup while it is on top. Init reads costs and limits from Envirement and fills the
 * labels. StatusBuildUp charges the gems, applies the upgrade, refreshes the linked balloon and
 * starts BuildUpEffect. isBuildUp stays true from purchase until the next Init, which blocks both
 * Close and a second purchase.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuildUpController : MonoBehaviour
{

	public enum BuildType
	{
		AIR,
		WATER
	}

	/// <summary>
	/// Selects which player stat, cost, cap and label text Init and the effect use.
	/// </summary>
	public BuildType type;

	[SerializeField] UILabel label_level;
	[SerializeField] UILabel label_count;
	[SerializeField] UILabel label_gem;

	[SerializeField] UIPanel effectPanel;
	[SerializeField] TweenScale effectTS;

	/// <summary>
	/// The negative view size of effectPanel, so setting it as clipOffset hides the effect and zero
	/// shows it fully.
	/// </summary>
	Vector2 origin_offset;

	[HideInInspector] public bool isBuildUp;

	/// <summary>
	/// Replaced by the AIR or WATER upgrade cost in Init.
	/// </summary>
	int cost = 10;

	MyBalloonController myballoon;

	[SerializeField] AudioClip buildupSFX;

	void Start ()
	{
		Envirement.Instance.PushFocus (Envirement.Focus.BUILDUP);
	}
		
	void Update ()
	{
		// The focus check keeps Escape from closing this popup while another focused UI sits above
		// it.
		if (Input.GetKeyDown (KeyCode.Escape) && Envirement.Instance.isFocus == Envirement.Focus.BUILDUP) {
			Close ();
		}
	}

	/// <summary>
	/// Called at setup and again after each finished effect; mb is optional so the re-call keeps
	/// the stored balloon.
	/// </summary>
	public void Init (MyBalloonController mb = null)
	{
		// A stat already at its upgrade cap destroys the popup.
		if (type == BuildType.WATER && Envirement.Instance.playerInfo.maxWater == Envirement.Instance.upgradeMaxWater) {
			Destroy (this.gameObject);
		} else if (type == BuildType.AIR && Envirement.Instance.playerInfo.maxAir == Envirement.Instance.upgradeMaxAir) {
			Destroy (this.gameObject);
		}

		if (mb != null) {
			myballoon = mb;
		}
		
		if (type == BuildType.AIR) {
			cost = Envirement.Instance.airUpgradeCost;
		} else if (type == BuildType.WATER) {
			cost = Envirement.Instance.waterUpgradeCost;
		}

		label_gem.text = cost.ToString ();

		if (type == BuildType.AIR) {
			label_count.text = Envirement.Instance.playerInfo.maxAir.ToString ();
			// For example, maxAir 70 gives (70 - 60) / 5 + 1 + 1, so "Lv.4".
			label_level.text = "Lv." + (((Envirement.Instance.playerInfo.maxAir - 60) / 5) + 1 + 1).ToString ();
		} else if (type == BuildType.WATER) {
			label_count.text = Envirement.Instance.playerInfo.maxWater.ToString ();
			// For example, maxWater 7 gives (7 - 5 + 1) + 1, so "Lv.4".
			label_level.text = "Lv." + ((Envirement.Instance.playerInfo.maxWater - 5 + 1) + 1).ToString ();
		}

		origin_offset = -effectPanel.GetViewSize ();
		// Starts the effect clipped out of view; this also resets it after a finished effect.
		effectPanel.clipOffset = origin_offset;
		isBuildUp = false;
	}

	public void StatusBuildUp ()
	{
		if (!isBuildUp) {
			if (Envirement.Instance.playerInfo.gem >= cost) {
				// Set before anything else, so repeated taps and Close do nothing until Init
				// clears it.
				isBuildUp = true;
				// -젬
				GameObject.FindGameObjectWithTag ("HUDController").GetComponent<GemController> ().AddGem (-cost);
				// 올림
				if (type == BuildType.AIR) {
					Envirement.Instance.playerInfo.UpgradeAir ();
				} else if (type == BuildType.WATER) {
					Envirement.Instance.playerInfo.UpgradeWater ();
				}
				// 풍선 바꾸기
				if (myballoon != null) {
					myballoon.StatusChange ();
				}
				// 연출하기
				StartCoroutine (BuildUpEffect ());
			} else {
				// When gems fall short, a localized popup is parented under the balloon's
				// popup_parent, and the upgrade is not applied.
				GameObject popup = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				popup.transform.parent = myballoon.popup_parent.transform;
				popup.transform.localScale = Vector3.one;
				
				if (Envirement.Instance.languege == "kor") {
					popup.GetComponent<PopupController> ().Init (string.Empty, "gem", string.Empty, "'젬'이 부족합니다.\n젬을 구매하시겠습니까?", "젬 부족", string.Empty, false);
				} else if (Envirement.Instance.languege == "jap") {
					popup.GetComponent<PopupController> ().Init (string.Empty, "gem", string.Empty, "ジャム不足です。\nジャムを購入しますか?", "ジャム不足", string.Empty, false);
				} else if (Envirement.Instance.languege == "chitrad") {
					popup.GetComponent<PopupController> ().Init (string.Empty, "gem", string.Empty, "寶石不足，\n需要購買寶石嗎？", "寶石不足", string.Empty, false);
				} else if (Envirement.Instance.languege == "chisimp") {
					popup.GetComponent<PopupController> ().Init (string.Empty, "gem", string.Empty, "宝石不足，\n需要购买宝石吗？", "宝石不足", string.Empty, false);
				} else if (Envirement.Instance.languege == "frn") {
					popup.GetComponent<PopupController> ().Init (string.Empty, "gem", string.Empty, "Votre Joyau est insuffisant. Voulez-vous les acheter ?", "Joyau insuffisant", string.Empty, false);
				} else if (Envirement.Instance.languege == "ger") {
					popup.GetComponent<PopupController> ().Init (string.Empty, "gem", string.Empty, "Ihre 'Schmuckedelsteine' reichen nicht aus Möchten Sie sie kaufen?", "Nicht ausreichende Schmuckedelsteine", string.Empty, false);
				} else if (Envirement.Instance.languege == "ital") {
					popup.GetComponent<PopupController> ().Init (string.Empty, "gem", string.Empty, "La tua Gemma è insufficiente. Vuoi acquistarne?", "Gemma insufficiente", string.Empty, false);
				} else if (Envirement.Instance.languege == "por") {
					popup.GetComponent<PopupController> ().Init (string.Empty, "gem", string.Empty, "Você tem insuficiente \"gema\" Você gostaria de as comprar?", "Gema insuficiente", string.Empty, false);
				} else if (Envirement.Instance.languege == "span") {
					popup.GetComponent<PopupController> ().Init (string.Empty, "gem", string.Empty, "Tu Gema es insuficiente ¿Deseas comprarlos?", "Gema insuficiente", string.Empty, false);
				} else if (Envirement.Instance.languege == "rus") {
					popup.GetComponent<PopupController> ().Init (string.Empty, "gem", string.Empty, "Вам не хватает 'Самоцветов'. Вы хотите приобрести их?", "Недостаточно самоцветов", string.Empty, false);
				} else {
					popup.GetComponent<PopupController> ().Init (string.Empty, "gem", string.Empty, "Your Gem is insufficient.\nWould you like to purchase them?", "Insufficient Gem", string.Empty, false);
				}

				// Pressing OK sends "OpenGemStore" to the balloon's game object.
				popup.GetComponent<PopupController> ().SetOKEvent (myballoon.gameObject, "OpenGemStore");
			}
		}
	}

	public void Close ()
	{
		// Closing is ignored while the upgrade effect is running.
		if (!isBuildUp) {
			Envirement.Instance.PopFocus ();
			GameObject.FindGameObjectWithTag ("SFX").GetComponent<SFXController> ().PlayOneShot (SFXController.SFXTYPE.CLICK_CANCEL, true, 0f);
			Destroy (this.gameObject);
		}
	}

	IEnumerator BuildUpEffect ()
	{
		bool isAni = true;
		float time = 1f;
		float count = 0f;

		// 최초 오프셋
		Vector2 offset = origin_offset;

		// 오프셋 재배치
		effectPanel.clipOffset = offset;

		if (type == BuildType.AIR) {
			// The upgrade has already been applied, so the counter starts at the current max minus
			// the upgrade value.
			count = Envirement.Instance.playerInfo.maxAir - Envirement.Instance.airUpgradeValue;	
		} else if (type == BuildType.WATER) {
			count = Envirement.Instance.playerInfo.maxWater - Envirement.Instance.waterUpgradeValue;	
		}

		// 효과음
		GameObject.FindGameObjectWithTag ("SFX").GetComponent<SFXController> ().PlayOneShot (buildupSFX, true, 0f);

		while (isAni) {
			
			// Each frame removes origin_offset scaled by the frame time over time, so the clip
			// moves from the hidden offset to zero in about time seconds.
			offset.x = offset.x - (origin_offset.x * Time.deltaTime * (1 / time));
			offset.y = offset.y - (origin_offset.y * Time.deltaTime * (1 / time));

			// 오프셋 적용
			effectPanel.clipOffset = offset;

			// END CALCULATE
			if (offset.x >= 0 && offset.y >= 0) {
				// Clamps the last step so any overshoot past zero is not shown.
				effectPanel.clipOffset = Vector2.zero;
				isAni = false;
			}

			// AIR +5
			if (type == BuildType.AIR) {
				// AIR counts up 5 per second and WATER 1 per second, at the same rate the reveal
				// takes.
				count += 5 * Time.deltaTime * (1 / time);
			} else if (type == BuildType.WATER) {
				count += 1 * Time.deltaTime * (1 / time);
			}

			label_count.text = Mathf.RoundToInt (count).ToString ();

			yield return new WaitForEndOfFrame ();
		}

		// 오르는 연출
		effectTS.ResetToBeginning ();
		effectTS.PlayForward ();

		// Waits for the scale tween plus half a second before hiding the effect again.
		yield return new WaitForSeconds (effectTS.duration + 0.5f);

		// 오프셋 원 위치시키
		effectPanel.clipOffset = origin_offset;

		// Below the cap, Init refreshes cost and labels and clears isBuildUp for another purchase;
		// at the cap, the focus is popped and the popup destroyed.
		if (type == BuildType.AIR && Envirement.Instance.playerInfo.maxAir < Envirement.Instance.upgradeMaxAir) {
			Init ();
		} else if (type == BuildType.WATER && Envirement.Instance.playerInfo.maxWater < Envirement.Instance.upgradeMaxWater) {
			Init ();
		} else {
			Envirement.Instance.PopFocus ();
			Destroy (this.gameObject);
		}
	}
}
