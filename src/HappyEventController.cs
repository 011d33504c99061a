/*
 * Shows a popup that either offers to start a heart-costing game or, with no hearts, offers to buy
 * hearts. Start finds the HUD's WorldMenuController and pushes the MISSION focus. Close pops that
 * focus and destroys this object, so each Start push is matched by one Close pop. Play plays a
 * click, instantiates the popup under popup_parent, fills its text by language code and heart
 * count, and routes its OK button to a named handler on the HUD object.
 */
using UnityEngine;

public class HappyEventController : MonoBehaviour {

	/// <summary>
	/// Parent for the popups that Play creates; assigned in the inspector.
	/// </summary>
	[SerializeField] private GameObject popup_parent;

	/// <summary>
	/// Assigned only in Start; Play uses its GameObject as the OK-event target, so Play must not
	/// run before Start.
	/// </summary>
	WorldMenuController core;

	void Start() {
		// If no object carries the HUDController tag, the lookup returns null and GetComponent
		// throws here.
		core = GameObject.FindGameObjectWithTag("HUDController").GetComponent<WorldMenuController>();
        Envirement.Instance.PushFocus(Envirement.Focus.MISSION);
    }

	void Update() {
		// Escape is ignored while any other focus is current, such as one pushed after this
		// controller's MISSION focus.
		if (Input.GetKeyDown(KeyCode.Escape) && Envirement.Instance.isFocus == Envirement.Focus.MISSION) {
			Close();
		}
	}

	public void Play() {

		// The click plays on every call, whether or not the player has hearts.
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);

		GameObject popup = (GameObject)Instantiate((GameObject)Resources.Load("Game/UI/Popup", typeof(GameObject)));
		// Assigning transform.parent keeps the world transform, so the local scale is reset next
		// to stop the parent's scale from shrinking or growing the popup.
		popup.transform.parent = popup_parent.transform;
		popup.transform.localScale = Vector3.one;

		// One heart or more gives the "ready / use 1 heart" prompt; zero or a negative count gives
		// the purchase prompt.
		if (Envirement.Instance.playerInfo.heart > 0) {

            // Codes are matched exactly; any code not listed, including null, falls through to the
            // English branch at the end. In every branch only the two text strings differ, and the
            // remaining arguments are identical.
            if (Envirement.Instance.languege == "kor") {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
                "준비됐나요?", "하트 1개 사용", string.Empty, false);
            } else if (Envirement.Instance.languege == "jap") {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
                "準備はいいですか?", "ハート1コ使用", string.Empty, false);
            } else if (Envirement.Instance.languege == "chitrad") {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
                    "準備好了嗎？", "使用1顆心", string.Empty, false);
            }
            else if (Envirement.Instance.languege == "chisimp") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"准备好了吗？", "使用1颗心", string.Empty, false);
			} else if (Envirement.Instance.languege == "frn") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Êtes-vous prêt?", "Utiliser 1 Cœur", string.Empty, false);
			} else if (Envirement.Instance.languege == "ger") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Sind Sie bereit?", "1 Herz verwenden", string.Empty, false);
			} else if (Envirement.Instance.languege == "ital") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Sei pronto?", "Utilizza 1 cuore", string.Empty, false);
			} else if (Envirement.Instance.languege == "por") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Você está pronto?", "Usar 1 coração", string.Empty, false);
			} else if (Envirement.Instance.languege == "span") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Está listo?", "Usa 1 corazón", string.Empty, false);
			} else if (Envirement.Instance.languege == "rus") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Вы готовы?", "Используйте 1 сердце", string.Empty, false);
			} else {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Are you ready?", "Use 1 heart", string.Empty, false);
			}


			// The handler is named by a string, so it must match a method reachable on the HUD
			// object's GameObject, which renaming would not update.
			popup.GetComponent<PopupController>().SetOKEvent(core.gameObject, "OpenHappyGameOK");
		}
		else {

            // Same language selection as above, with the "not enough hearts, buy?" texts.
            if (Envirement.Instance.languege == "kor") {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
                "'하트'가 부족합니다.\n하트를 구매하시겠습니까?", "하트 부족", string.Empty, false);
            } else if (Envirement.Instance.languege == "jap") {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
                "‘ハート’不足です。\nハートを購入しますか?", "ハート不足", string.Empty, false);
            } else if (Envirement.Instance.languege == "chitrad") {
                popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
                    "心不足，需要購買嗎？", "心不足", string.Empty, false);
            }
            else if (Envirement.Instance.languege == "chisimp") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"心不足，需要购买吗？", "心不足", string.Empty, false);
			} else if (Envirement.Instance.languege == "frn") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Votre \"Cœur\" est insuffisant. Voulez-vous en acheter?", "Cœur insuffisant", string.Empty, false);
			} else if (Envirement.Instance.languege == "ger") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Ihr 'Herz' reicht nicht aus Möchten Sie kaufen?", "Nicht ausreichendes Herz", string.Empty, false);
			} else if (Envirement.Instance.languege == "ital") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Il tuo 'Cuore' è insufficiente. Vuoi acquistare?", "Cuore insufficiente", string.Empty, false);
			} else if (Envirement.Instance.languege == "por") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Você tem insuficiente \"coração\". Você gostaria de comprar?", "Coração insuficiente", string.Empty, false);
			} else if (Envirement.Instance.languege == "span") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Tu \"Corazón\" es insuficiente. ¿Deseas comprar?", "Corazón insuficiente", string.Empty, false);
			} else if (Envirement.Instance.languege == "rus") {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Вам не хватает 'Сердец' Вы хотите приобрести?", "Недостаточно сердец", string.Empty, false);
			} else {
				popup.GetComponent<PopupController>().Init(string.Empty, "heart", "icon_heart3",
					"Your 'Heart' is insufficient.\nWould you like to purchase?", "Insufficient heart", string.Empty, false);
			}

			// With no hearts, OK leads to the heart-purchase handler instead of starting the game.
			popup.GetComponent<PopupController>().SetOKEvent(core.gameObject, "OpenHeartStare");
		}
	}

	public void Close() {
		// The focus is popped before the object is destroyed, so the focus stack is restored even
		// though this component stops running.
		Envirement.Instance.PopFocus();
		Destroy(this.gameObject);
	}

}
