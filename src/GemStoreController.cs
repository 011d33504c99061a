/*
 * Gem store screen whose goods appear only once billing is ready. Start fills the gem and heart
 * displays and shows the goods if Init has already set isReady. On the first visit it sets the
 * TutorialGemStore flag and shows a localized tutorial. Init is the ready signal. ErrorClose
 * leaves a localized network-error popup under the store's parent and destroys the store. Close
 * plays the cancel click and destroys it.
 */
using UnityEngine;

// Gem store screen; sits beside InAppStoreController, which calls Init when billing is ready
// and ErrorClose when billing fails.
public class GemStoreController : MonoBehaviour
{
    [SerializeField]
    private GemInfo geminfo;
    [SerializeField]
    private HeartInfo heartinfo;

    // the goods, shown once billing is ready
    [SerializeField]
    private GameObject items;
    [SerializeField]
    private TutorialTextEditer tutorial;

    /// <summary>
    /// Public, so a ready signal that arrives before Start is kept; Start reads it to decide
    /// whether the goods start visible.
    /// </summary>
    public bool isReady;

    void Start()
    {
        geminfo.Init();
        heartinfo.Init();
        // False here keeps the goods hidden until Init runs.
        items.SetActive(isReady);

        if (Envirement.Instance.playerInfo.TutorialGemStore == 0)
        {
            // Set before the tutorial is shown, so any later visit finds 1 and skips it.
            Envirement.Instance.playerInfo.TutorialGemStore = 1;
            // Any language code other than kor gets the English text.
            if (Envirement.Instance.languege == "kor")
                tutorial.label_text.text = "젬으로 아이템, 하트, 패키지를 구매할 수 있습니다.\n광고를 시청하면 무료 젬을 받을 수 있습니다.";
            else
                tutorial.label_text.text = "Gems buy items, hearts and packages.\nWatch an advertisement to get free Gems.";
            tutorial.gameObject.SetActive(true);
        }
    }

    // billing ready
    public void Init()
    {
        isReady = true;
        items.SetActive(true);
        geminfo.Init();
    }

    // billing failed: tell the player and close the store
    public void ErrorClose()
    {
        GameObject popupObj = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))) as GameObject;
        // Parented to the store's parent rather than to the store, so the popup survives the
        // Destroy at the end of this method.
        popupObj.transform.parent = transform.parent;
        popupObj.transform.localScale = Vector3.one;

        // One branch per language code, and an unknown code falls through to the English message.
        // Every branch uses the same popup type, icon and flags and differs only in its text.
        if (Envirement.Instance.languege == "kor")
        {
            popupObj.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "네트워크 연결에\n실패하였습니다.", "경고", string.Empty, true);
        }
        else if (Envirement.Instance.languege == "jap")
        {
            popupObj.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "ネットワーク連結に\n失敗しました。", "警告", string.Empty, true);
        }
        else if (Envirement.Instance.languege == "chitrad")
        {
            popupObj.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "網路連接失敗。", "警告", string.Empty, true);
        }
        else if (Envirement.Instance.languege == "chisimp")
        {
            popupObj.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "网络连接失败。", "警告", string.Empty, true);
        }
        else if (Envirement.Instance.languege == "frn")
        {
            popupObj.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Impossible de se connecter au réseau", "Avertissement", string.Empty, true);
        }
        else if (Envirement.Instance.languege == "ger")
        {
            popupObj.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Verbindung mit dem Netzwerk fehlgeschlagen", "Achtung", string.Empty, true);
        }
        else if (Envirement.Instance.languege == "ital")
        {
            popupObj.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Impossibile connettersi alla rete", "Avvertimento", string.Empty, true);
        }
        else if (Envirement.Instance.languege == "por")
        {
            popupObj.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Falha na conexão à rede", "Atenção", string.Empty, true);
        }
        else if (Envirement.Instance.languege == "span")
        {
            popupObj.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Conexión a la red fallada", "Atención", string.Empty, true);
        }
        else if (Envirement.Instance.languege == "rus")
        {
            popupObj.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Не удалось подключиться к сети", "Внимание ", string.Empty, true);
        }
        else
        {
            popupObj.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Failed to connect to the network", "Warning", string.Empty, true);
        }

        // Destroyed only after the popup is placed, since the popup does not hang under this
        // object.
        Destroy(gameObject);
    }

    public void Close()
    {
        GameObject sfx = GameObject.FindGameObjectWithTag("SFX");
        // With no SFX-tagged object the sound is skipped and the store still closes.
        if (sfx != null)
            sfx.GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL, true, 0f);
        Destroy(gameObject);
    }
}
