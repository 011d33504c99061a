/*
 * Sets up one store slot and shows a localized network-error popup when an in-app purchase fails.
 * Start looks up the slot's StoreItemInfo in Envirement.Instance.storeItemList by the serialized
 * index, turns on the hit and best badges, and fills the price and mileage labels. FailIAP is a
 * coroutine: it waits three seconds, calls SetIndicator, then creates a popup under the popup
 * object and fills it with a message picked by the current language code.
 */
using UnityEngine;
using System.Collections;

public partial class StoreItem : MonoBehaviour
{
    /// <summary>
    /// Position in Envirement.Instance.storeItemList; it must be a valid index when Start runs, or
    /// the lookup throws.
    /// </summary>
    [SerializeField]
    int index;

    [SerializeField]
    GameObject bestIcon;

    [SerializeField]
    GameObject hitIcon;

    [SerializeField]
    UILabel moneyText;

    [SerializeField]
    UILabel mileageText;

     public GameObject popup;

    /// <summary>
    /// Cached in Start and stays null until Start has run.
    /// </summary>
    StoreItemInfo info;
    InAppStoreController inapp;

    void Start()
    {
        // Looked up once; FindObjectOfType returns null if no active InAppStoreController exists.
        inapp = FindObjectOfType<InAppStoreController>();

        info = Envirement.Instance.storeItemList[index];

        // Badges are only switched on here, so when a flag is false the badge keeps whatever
        // active state the prefab gives it.
        if (info.isHit)
        {
            hitIcon.SetActive(true);
        }

        if (info.isBest)
        {
            bestIcon.SetActive(true);
        }

        // Both labels are optional; a null reference just skips that label.
        if (moneyText != null)
        {
            if (info.category == StoreItemInfo.Category.CATEGORY_GEM)
            {
                moneyText.text = info.money.ToString();
            }
            else
            {
                moneyText.text = info.money.ToString();
            }
        }

        if (mileageText != null)
        {
            mileageText.text = info.mileage + "";
        }
    }

    /// <summary>
    /// Must be run with StartCoroutine; the three-second wait delays both the indicator call and
    /// the popup.
    /// </summary>
    IEnumerator FailIAP()
    {
        yield return new WaitForSeconds (3f);
        SetIndicator (false, 5f); // 인디케이터 끄기
		
		// A new popup instance is created on every call.
		GameObject popupObj = (GameObject)Instantiate( Resources.Load("Game/UI/Popup",typeof(GameObject) ) as GameObject);
        
        // Reparenting keeps the world transform, so the local scale is reset to one so the popup
        // takes on the parent's scale.
        popupObj.transform.parent = popup.transform;
        popupObj.transform.localScale = Vector3.one;

        // Codes must match exactly; every branch passes the same arguments except the message and
        // the title.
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
            // Fallback for any language code not matched above.
            popupObj.GetComponent<PopupController>().Init(string.Empty, "error", "icon_error", "Failed to connect to the network", "Warning", string.Empty, true);
        }
    }
}
