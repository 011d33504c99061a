/*
 * Drives one island button on the world map. Init fills the star and cleared-stage labels from the
 * area data in Envirement, chooses the lock icon and fades in a rainbow for cleared islands. When
 * a tapped island's index already equals WorldMenuController.selectArea, its content opens.
 * Otherwise the index is passed to SelectArea and the info panel is shown. Locked islands open the
 * unlock panel when a ticket is held, or else show a localized popup whose OK button leads to the
 * duty-free ticket page.
 */
using UnityEngine;

public class IslandButton : MonoBehaviour {


    /// <summary>
    /// Static and shared by every island button; InfoClose reads it to hide that island's info
    /// panel.
    /// </summary>
    public static IslandButton selectIsland;


    /// <summary>
    /// Both references are set only in Init, so Init must run before any click handler uses them.
    /// </summary>
    Envirement _envr;
    WorldMenuController worldctr;
    
    [SerializeField]
    UISprite rainbowSprite;    
    [SerializeField]
    UISprite lockSprite;
    [SerializeField]
    UILabel label_star;
    [SerializeField]
    UILabel label_stage;

    public GameObject infoObj;

    public Transform CharPos;   // 주인공 위치 
    public bool isLock = true;  // 잠김유무
    [SerializeField]
    bool isClear;  // 클리어 여부

    [SerializeField]
    int index;

  /// <summary>
  /// Every call overwrites the lock state, clear state and index, then redraws labels and sprites
  /// from them.
  /// </summary>
  public  void Init(bool _lock, bool _clear, int idx)
    {
        
        _envr = Envirement.Instance;
        if (infoObj != null)
        {
            // The info panel starts hidden and is shown only when the island is selected.
            infoObj.SetActive(false);
        }
        // The controller is found through the object tagged HUDController, so one such object
        // carrying a WorldMenuController must exist in the scene.
        worldctr = GameObject.FindGameObjectWithTag("HUDController").GetComponent<WorldMenuController>();
        isLock = _lock;
        isClear = _clear;
        index = idx;

        if (label_star != null)
        {
            label_star.text = _envr.GetArea(index).GetAreaStar().ToString();
        }

        if (label_stage != null)
        {
            // Shows cleared stages over the total stage count, e.g. an area with 3 of its 10
            // stages cleared reads "3/10".
            label_stage.text = string.Format("{0}/{1}", _envr.GetArea(index).GetAreaClearStage(), _envr.GetArea(index).stages.Count);
        }
        if (lockSprite != null)
        {
            if (isLock)
            {
                lockSprite.spriteName = "icon_lockIsland";
            }
            else
            {
                lockSprite.spriteName = "icon_unlockIsland";
            }
            // Resizes the widget to the native size of the sprite just chosen.
            lockSprite.MakePixelPerfect();
        }
        if (rainbowSprite != null)
        {
            // The rainbow is hidden for every island first, so only cleared islands end up showing
            // it.
            rainbowSprite.alpha = 0f;
        }
        if (isClear && rainbowSprite != null)
        {
            // ResetToBeginning before PlayForward restarts the fade from its start value, even if
            // the tween already ran.
            rainbowSprite.GetComponent<TweenAlpha>().ResetToBeginning();
            rainbowSprite.GetComponent<TweenAlpha>().PlayForward();
        }
        

    }


    /// <summary>
    /// Entry point for a tap on the island button, branching on lock state first.
    /// </summary>
    public void ClickEvent()
    {
          
        // isLock 체크 
        if (isLock) 
        {
            // 인덱스 저장 상태 
            // 잠긴 섬 클릭  
            worldctr.SelectArea(index, true);
            // A ticket count above zero opens the unlock panel; zero or less falls through to the
            // shop popup.
            if(_envr.GetTicket() > 0){
                worldctr.OpenUnlock();
            }else{
                    // The popup prefab is loaded from Resources and placed under the controller's
                    // popup parent.
                    GameObject obj = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))as GameObject);
                    obj.transform.parent = worldctr.popup_parent.transform;
                    // Setting transform.parent keeps the world scale, so the local scale is reset
                    // to one to match the parent's space.
                    obj.transform.localScale = Vector3.one;
                // The language code selects the popup texts; any code not matched here, including
                // an unset one, gets the English texts in the final branch.
                if(Envirement.Instance.languege == "kor"){
                    obj.GetComponent<PopupController>().Init(string.Empty, //"Title"
                        "dutyfree", //"Image"
                        "icon_freepass", //"Icon"
                        "‘프리 패스 티켓’이 없습니다.\n면세점으로 이동합니다.", // "Text"
                        "티켓 부족", //"LabelOK"
                        string.Empty, // "LabelNo"
                        false);
                }else if(Envirement.Instance.languege == "jap"){
                    obj.GetComponent<PopupController>().Init(string.Empty, //"Title"
                        "dutyfree", //"Image"
                        "icon_freepass", //"Icon"
                        "‘フリーパスチケット’がありません。\n免税店に移動します。", // "Text"
                        "チケット不足", //"LabelOK"
                        string.Empty, // "LabelNo"
                        false);
                }else if(Envirement.Instance.languege == "chitrad"){
                    obj.GetComponent<PopupController>().Init(string.Empty, //"Title"
                        "dutyfree", //"Image"
                        "icon_freepass", //"Icon"
                        "“免費通關券”沒有了，\n需要至免稅店購買嗎？", // "Text"
                        "券不足", //"LabelOK"
                        string.Empty, // "LabelNo"
                        false);
                }else if(Envirement.Instance.languege == "chisimp"){
                    obj.GetComponent<PopupController>().Init(string.Empty, //"Title"
                        "dutyfree", //"Image"
                        "icon_freepass", //"Icon"
                        "“免费通关券”没有了，\n需要至免税店购买吗？", // "Text"
                        "券不足", //"LabelOK"
                        string.Empty, // "LabelNo"
                        false);
                }else if(Envirement.Instance.languege == "frn"){
                    obj.GetComponent<PopupController>().Init(string.Empty, //"Title"
                        "dutyfree", //"Image"
                        "icon_freepass", //"Icon"
                        "\"Billet de passage gratuit\" est insuffisant.  Passage à la zone hors taxes.", // "Text"
                        "Billet insuffisant", //"LabelOK"
                        string.Empty, // "LabelNo"
                        false);
                }else if(Envirement.Instance.languege == "ger"){
                    obj.GetComponent<PopupController>().Init(string.Empty, //"Title"
                        "dutyfree", //"Image"
                        "icon_freepass", //"Icon"
                        "Unzureichende 'Passtickets' Zum Zollfreiladen übergehen.", // "Text"
                        "Unzureichende Tickets", //"LabelOK"
                        string.Empty, // "LabelNo"
                        false);
                }else if(Envirement.Instance.languege == "ital"){
                    obj.GetComponent<PopupController>().Init(string.Empty, //"Title"
                        "dutyfree", //"Image"
                        "icon_freepass", //"Icon"
                        "'Biglietto free pass' insufficiente. Andare a Duty Free.", // "Text"
                        "Biglietto insufficiente", //"LabelOK"
                        string.Empty, // "LabelNo"
                        false);
                }else if(Envirement.Instance.languege == "por"){
                    obj.GetComponent<PopupController>().Init(string.Empty, //"Title"
                        "dutyfree", //"Image"
                        "icon_freepass", //"Icon"
                        "\"Bilhete de Passe livre' insuficiente. Ir para Duty free.", // "Text"
                        "Bilhete insuficiente", //"LabelOK"
                        string.Empty, // "LabelNo"
                        false);
                }else if(Envirement.Instance.languege == "span"){
                    obj.GetComponent<PopupController>().Init(string.Empty, //"Title"
                        "dutyfree", //"Image"
                        "icon_freepass", //"Icon"
                        "'Boleto de paso gratis' insuficiente. Pasando a la zona Libre de impuestos.", // "Text"
                        "Boleto insuficiente", //"LabelOK"
                        string.Empty, // "LabelNo"
                        false);
                }else if(Envirement.Instance.languege == "rus"){
                    obj.GetComponent<PopupController>().Init(string.Empty, //"Title"
                        "dutyfree", //"Image"
                        "icon_freepass", //"Icon"
                        "Недостаточно 'Билетов для свободного прохода'. Переход в магазин беспошлинной торговли.", // "Text"
                        "Недостаточно билетов", //"LabelOK"
                        string.Empty, // "LabelNo"
                        false);
                }else{
                    obj.GetComponent<PopupController>().Init(string.Empty, //"Title"
                        "dutyfree", //"Image"
                        "icon_freepass", //"Icon"
                        "Insufficient 'Free pass ticket'. Moving to the Duty free.", // "Text"
                        "Insufficient ticket", //"LabelOK"
                        string.Empty, // "LabelNo"
                        false);
                    }
                    // Applied after Init for every language, so all popups share the same icon
                    // offset.
                    obj.GetComponent<PopupController>().IconPosition(new Vector3(7f, -7f, 0f) );
                    // The OK button is wired to this object by the method name given as a string,
                    // so renaming OpenDutyFree breaks the link.
                    obj.GetComponent<PopupController>().SetOKEvent(this.gameObject, "OpenDutyFree");
            }
        }
        else // 클릭된 적 있으면 다시 island맵 이동
        {
            // For an unlocked island, a tap on the already selected area goes to the main menu;
            // otherwise the island only becomes selected.
            if (index == worldctr.selectArea)
            {
                worldctr.GotoMainMenu();
            }
            else  // 처음 클릭이면 섬의 별 정보표시 
            {
                worldctr.SelectArea(index, true);
                if (infoObj != null)
                {
                    infoObj.SetActive(true);
                }
            }           
        }
    }

    // 티켓 없을때 팝업에서 '네'버튼 클릭했을때 호출되는 함수 
    public void OpenDutyFree()
    {
        // Opens the duty-free shop on its ticket page.
        worldctr.DutyFree(DutyFreeController.Page.TICKET,0);
    }

    /// <summary>
    /// Does nothing when no island is stored in selectIsland or that island has no info panel.
    /// </summary>
    public static void InfoClose()
    {
        if (selectIsland != null && selectIsland.infoObj != null)
        {
            selectIsland.infoObj.SetActive(false);
        }
    }

    /// <summary>
    /// Follows the same select-then-open pattern as the unlocked branch of ClickEvent, but skips
    /// the lock check and opens the Hallo game instead.
    /// </summary>
    public void HalloClickEvent()
    {
        // 이미 선택된 섬이면 미션 으로 이동 
        if (index == worldctr.selectArea)
        {
            worldctr.OpenHalloGame();
        }
        else  // 처음 클릭이면 섬의 별 정보표시 
        {
            worldctr.SelectArea(index, true);
            if (infoObj != null)
            {
                infoObj.SetActive(true);
            }
        }   
    }

    /// <summary>
    /// Same pattern as HalloClickEvent, opening the Happy game once the island is already selected.
    /// </summary>
    public void HappyClickEvent()
    {
        // 이미 선택된 섬이면 미션 으로 이동 
        if (index == worldctr.selectArea)
        {
            worldctr.OpenHappyGame();
        }
        else  // 처음 클릭이면 섬의 별 정보표시 
        {
            worldctr.SelectArea(index, true);
            if (infoObj != null)
            {
                infoObj.SetActive(true);
            }
        }
    }
}
