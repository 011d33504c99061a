/*
 * Drives an event screen that starts a Hallo game. It takes the MISSION focus on start and gives
 * it back and destroys itself on Close or Escape. On Play it shows a popup whose OK action either
 * opens the game or goes to OpenHeartStare, depending on whether hearts remain.
 */
using UnityEngine;

public class HalloEventController : MonoBehaviour
{
    [SerializeField] GameObject popup_parent;
    WorldMenuController core;

    void Start()
    {
        // The popup's OK action targets this WorldMenuController's object, so an object tagged
        // HUDController must exist when this starts.
        core = GameObject.FindGameObjectWithTag("HUDController").GetComponent<WorldMenuController>();
        // Pairs with PopFocus in Close, so removing this object through Close leaves the focus
        // stack as it was found.
        Envirement.Instance.PushFocus(Envirement.Focus.MISSION);
    }

    void Update()
    {
        // Escape only acts while MISSION is the current focus, so it is ignored when another focus
        // has been pushed above it.
        if(Input.GetKeyDown(KeyCode.Escape) && Envirement.Instance.isFocus == Envirement.Focus.MISSION)
        {
            Close();
        }
    }

    public void Play()
    {
        // The click sound plays before the popup, whichever branch follows.
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);

        GameObject go = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))) as GameObject;
        // Setting parent this way keeps the world scale, so the local scale is reset to one to
        // match the UI parent.
        go.transform.parent = popup_parent.transform;
        go.transform.localScale = Vector3.one;

        // Play only reads the heart count and does not spend a heart itself. With heart at 0, for
        // example, the purchase prompt appears instead.
        if (Envirement.Instance.playerInfo.heart > 0)
        {
            // Language codes are matched exactly. The first three Init arguments are the same in
            // every branch, and only the last two texts change.
            if (Envirement.Instance.languege == "kor")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "준비됐나요?", "하트 1개 사용");
            }
            else if (Envirement.Instance.languege == "jap")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "準備はいいですか?", "ハート1コ使用");
            }
            else if (Envirement.Instance.languege == "chitrad")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "準備好了嗎？", "使用1顆心");
            }
            else if (Envirement.Instance.languege == "chisimp")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "准备好了吗？", "使用1颗心");
            }
            else if (Envirement.Instance.languege == "frn")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Êtes-vous prêt?", "Utiliser 1 Cœur");
            }
            else if (Envirement.Instance.languege == "ger")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Sind Sie bereit?", "1 Herz verwenden");
            }
            else if (Envirement.Instance.languege == "ital")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Sei pronto?", "Utilizza 1 cuore");
            }
            else if (Envirement.Instance.languege == "por")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Você está pronto?", "Usar 1 coração");
            }
            else if (Envirement.Instance.languege == "span")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Está listo?", "Usa 1 corazón");
            }
            else if (Envirement.Instance.languege == "rus")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Вы готовы?", "Используйте 1 сердце");
            }
            else
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Are you ready?", "Use 1 heart");
            }

            // OK is wired to the OpenHalloGameOk action on the HUD controller's object.
            go.GetComponent<PopupController>().SetOKEvent(core.gameObject, "OpenHalloGameOk");

        }
        else
        {
            // Same language table as above, with purchase-prompt texts.
            if (Envirement.Instance.languege == "kor")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "'하트'가 부족합니다.\n하트를 구매하시겠습니까?", "하트 부족");
            }
            else if (Envirement.Instance.languege == "jap")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "‘ハート’不足です。\nハートを購入しますか?", "ハート不足");
            }
            else if (Envirement.Instance.languege == "chitrad")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "心不足，需要購買嗎？", "心不足");
            }
            else if (Envirement.Instance.languege == "chisimp")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "心不足，需要购买吗？", "心不足");
            }
            else if (Envirement.Instance.languege == "frn")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Votre \"Cœur\" est insuffisant. Voulez-vous en acheter?", "Cœur insuffisant");
            }
            else if (Envirement.Instance.languege == "ger")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Ihr 'Herz' reicht nicht aus Möchten Sie kaufen?", "Nicht ausreichendes Herz");
            }
            else if (Envirement.Instance.languege == "ital")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Il tuo 'Cuore' è insufficiente. Vuoi acquistare?", "Cuore insufficiente");
            }
            else if (Envirement.Instance.languege == "por")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Você tem insuficiente \"coração\". Você gostaria de comprar?", "Coração insuficiente");
            }
            else if (Envirement.Instance.languege == "span")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Tu \"Corazón\" es insuficiente. ¿Deseas comprar?", "Corazón insuficiente");
            }
            else if (Envirement.Instance.languege == "rus")
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Вам не хватает 'Сердец' Вы хотите приобрести?", "Недостаточно сердец");
            }
            else
            {
                go.GetComponent<PopupController>().Init("", "heart", "icon_heart3", "Your 'Heart' is insufficient.\nWould you like to purchase?", "Insufficient heart");
            }

            // With no hearts, OK routes to OpenHeartStare instead of starting the game.
            go.GetComponent<PopupController>().SetOKEvent(core.gameObject,"OpenHeartStare");
        }
    }


	public void Close() {
        Envirement.Instance.PopFocus();
        // Destroys the whole event screen after releasing focus.
        Destroy(gameObject);
	}
}
