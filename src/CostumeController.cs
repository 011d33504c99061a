/*
 * Runs a costume (character) selection screen. Start fills a scrolling table with one CostumeItem
 * row per entry in Envirement.Instance.avatarSellList, scrolls so the currently selected avatar is
 * in view, and on the first visit runs a three-step tutorial. SetBalloon shows one avatar's name,
 * air, abilities and exactly one of four action buttons. ChangeBalloon, BuyBalloon and
 * BuyBalloonEvent act on the static CostumeItem.checkCostumeItem, so that must be set before those
 * buttons are used. Popups and the tutorial call back into this object by method name, and Close
 * notifies the assigned parent screens, pops the focus pushed in Start and destroys the screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CostumeController : MonoBehaviour {

    /// <summary>
    /// Gem and heart displays, initialised once at the start of Start before the list is built.
    /// </summary>
    [SerializeField] private GemInfo geminfo;
    [SerializeField] private HeartInfo heartinfo;

    /// <summary>
    /// Parent table for the cloned rows; tableItem is the row template, cloned once per avatar and
    /// then hidden so it does not show as an extra row.
    /// </summary>
    [SerializeField] private UITable costumeTable;
    [SerializeField] private GameObject tableItem;
    
    // ScrollView
    [SerializeField] private GameObject scrollObject;
    /// <summary>
    /// Object holding the NGUI UIPanel whose local position and clipOffset are moved together to
    /// scroll the costume list.
    /// </summary>
    [SerializeField] private GameObject scrollView;
    /// <summary>
    /// Panel's local y captured in Start before any scrolling; DutySetCostume uses it as the base
    /// so it can place the list absolutely instead of adding to the current offset.
    /// </summary>
    private float scrollposY;

    // costume information
    [SerializeField] private UILabel label_balloonName;
    /// <summary>
    /// Fill sprite for the avatar's default air, a 0..1 value written straight into fillAmount.
    /// </summary>
    [SerializeField] private UISprite sprite_gage;
    [SerializeField] private UILabel label_airbox;
    /// <summary>
    /// Ability rows; SetBalloon indexes slots 0 to 2 directly, so this list needs at least three
    /// entries and an avatar may have at most as many abilities as there are entries.
    /// </summary>
    [SerializeField] private List<GameObject> ability = new List<GameObject>();

    // select object
    [SerializeField] private GameObject gemObject;
    /// <summary>
    /// Together with gemObject, playnowObject and goShopObject these are the four action buttons;
    /// SetBalloon, ChangeBalloon and DutySetCostume leave exactly one of them active.
    /// </summary>
    [SerializeField] private GameObject changeObject;
    [SerializeField] private GameObject playnowObject;
    [SerializeField] private GameObject goShopObject;

    [SerializeField] private UILabel label_gem;

    [SerializeField] private GameObject avatarObj;
    /// <summary>
    /// Index into the current animator's clip array used by AvatarRandomAnimation; clip 0 is kept
    /// for the return played by AvatarAnimationIdle, so cycling wraps to 1, not 0.
    /// </summary>
    private int aniIndex;



    /// <summary>
    /// Parents under which the instantiated DutyFree screen and popups are placed, so they inherit
    /// this screen's UI hierarchy and scale.
    /// </summary>
    [SerializeField] private GameObject duty_parent;
    [SerializeField] private GameObject popup_parent;

    ///===== Parents play
    public MyBalloonController   myballoon;
    public ResultController      result;
    public HalloResultController h_result;
    public InfinityFlyResultController m_result;


    [HideInInspector]
    public List<CostumeItem> costumes = new List<CostumeItem>();

    /// <summary>
    /// Avatar last shown by SetBalloon; OpenAbilityInfo and OpenShop read it, so SetBalloon must
    /// have run before either is used.
    /// </summary>
    private Avatar selectAvatar;

    /// <summary>
    /// Ability detail panel; the airbag row is reused, while one clone of ability_item per ability
    /// is added under ability_table and tracked in list_abilityinfo until CloseAbilityInfo destroys
    /// it.
    /// </summary>
    [SerializeField] private GameObject abilityInfo;
    [SerializeField] private GameObject scrollviewCollider;
    [SerializeField] private UITable ability_table;
    [SerializeField] private AbilityInfoItem ability_airbag;
    [SerializeField] private AbilityInfoItem ability_item;
    [SerializeField] private List<GameObject> list_abilityinfo = new List<GameObject>();

    [SerializeField] private GameObject tutorial;

    private void Start()
    {
        // Pushed so that Update reacts to Escape only while Envirement.Instance.isFocus is
        // COSTUME; Close pops it again, so each opened screen must end through Close.
        Envirement.Instance.PushFocus(Envirement.Focus.COSTUME);

        // set balloons
        geminfo.Init();
        heartinfo.Init();

        // Read before SetListPosition moves the panel, so it holds the unscrolled base position.
        scrollposY     = scrollView.GetComponent<UIPanel>().transform.localPosition.y;
        int costumeTableSize = 0;
        float contactPosY       = 0.0f;
        // Each row is 148 units tall and sits 148 lower than the previous one. The selected
        // avatar's offset is its row top plus 5; for example, the row at index 3 gives 3 × 148 + 5
        // = 449. If several rows match, the last one wins.
        for (int i = 0; i < Envirement.Instance.avatarSellList.Count; ++i)
        {
            GameObject item = Instantiate(tableItem) as GameObject;
            item.SetActive(true);
            item.transform.parent        = costumeTable.gameObject.transform;
            item.transform.localScale    = Vector3.one;
            item.transform.localPosition = new Vector3(0, -148 * i, 0);
            costumes.Add(item.GetComponent<CostumeItem>());
            costumes[i].Init(this, Envirement.Instance.avatarSellList[i]);

            if (Envirement.Instance.GetSelectAvatar().Equals(costumes[i].avatar))
            {
                contactPosY = (float)costumeTableSize + 5.0f; 
            }

            costumeTableSize += 148;
        }
        // Hides the template only after all clones exist, because each clone copies the template's
        // active state at the moment it is instantiated.
        tableItem.SetActive(false);

        // Sizes the list background to the full content height, e.g. 10 rows give 1480.
        scrollObject.GetComponent<UISprite>().height = costumeTableSize;
        // The scroll is capped at content height minus 592 (four rows of 148), so the last rows
        // still fill the view. With 10 rows the cap is 888, so an offset of 449 is used as is.
        // SetListPosition adds this offset to the unscrolled position captured above.
        SetListPosition(new Vector3(0, Mathf.Clamp(contactPosY, 0, (float)(costumeTableSize - 592)), 0));

        
        // The flag is set before the tutorial shows, so the tutorial runs only on the first visit
        // even if the screen is closed midway.
        if (Envirement.Instance.playerInfo.TutorialCostume == 0)
        {
            Envirement.Instance.playerInfo.TutorialCostume = 1;
            tutorial.SetActive(true);

            TutorialStep1();
        }
        
    }

    void Update()
    {
        // Escape is ignored while the tutorial is visible or while another screen holds focus;
        // otherwise it acts like the close button.
        if (Input.GetKeyDown(KeyCode.Escape) && Envirement.Instance.isFocus == Envirement.Focus.COSTUME && tutorial.activeSelf == false)
        {
            Close();
        }
    }

    // full scroll
    public void SetListPosition(Vector3 v)
    {
        // Moves the panel by v and shifts clipOffset by the opposite amount, so the clipping
        // window stays fixed on screen while the content scrolls. The move is relative, so
        // repeated calls accumulate.
        UIPanel panel = scrollView.GetComponent<UIPanel>();
        panel.transform.localPosition += v;
        panel.clipOffset -= new Vector2(v.x, v.y);
    }


    // costume information
    public void SetBalloon(Avatar _a)
    {
        // Stored for later use by OpenAbilityInfo and OpenShop, and used below to load the
        // animator.
        selectAvatar = _a;

        // ballon name
        label_balloonName.text = _a.name;

        // ballon info
        sprite_gage.fillAmount = _a.defaultAir;
        // Exact float comparison: only a stored 1.0 shows the "Full" label; any other value shows
        // as a percentage, e.g. 0.75 shows "75".
        if (_a.defaultAir == 1.0f)
        {
            label_airbox.text = "Full";
        }
        else
        {
            label_airbox.text = (_a.defaultAir*100.0f).ToString();
        }

		// Fills one slot per ability. A positive value gets an explicit plus sign, so 5 shows
		// "+5", while -3 shows "-3" and 0 shows "0".
		for (var i = 0; i < _a.ability.Count; ++i) 
		{
            ability[i].SetActive(true);
            ability[i].GetComponent<AbilityUI>().icon.spriteName = _a.ability[i].GetSpriteName();
            ability[i].GetComponent<AbilityUI>().text.text       = string.Format("{0}{1}", (_a.ability[i].GetValue() > 0 ? "+" : string.Empty), _a.ability[i].GetValue());           
		}   
        // Hides the unused slots up to three, e.g. an avatar with one ability hides slots 1 and 2.
        for (int i = _a.ability.Count; i < 3; ++i)
        {
            ability[i].SetActive(false);
        }

        // info
        if ( _a.index == Envirement.Instance.GetSelectAvatar().index )
        {
            gemObject.SetActive(false);
            changeObject.SetActive(false);
            playnowObject.SetActive(true);
            goShopObject.SetActive(false);
        }
        else if ( _a.isDefault == true || _a.isBuy == true )
        {
            gemObject.SetActive(false);
            changeObject.SetActive(true);
            playnowObject.SetActive(false);
            goShopObject.SetActive(false);
        }
        else if (_a.isBuy == false && _a.cost == -1)
        {
            gemObject.SetActive(false);
            changeObject.SetActive(false);
            playnowObject.SetActive(false);
            goShopObject.SetActive(true);
        }
        else
        {
            gemObject.SetActive(true);
            label_gem.text = _a.cost.ToString();
            changeObject.SetActive(false);
            playnowObject.SetActive(false);
            goShopObject.SetActive(false);
        }


        // balloon animation 
        avatarObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(selectAvatar.animatorPath, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
    }


    /// <summary>
    /// Selects the avatar of the static CostumeItem.checkCostumeItem, not selectAvatar, and marks
    /// that row selected. The button state then matches SetBalloon's result for the current avatar.
    /// </summary>
    public void ChangeBalloon()
    {
        Envirement.Instance.SelectBalloon(CostumeItem.checkCostumeItem.avatar.index);

        CostumeItem.checkCostumeItem.SetSelect(true);

        gemObject.SetActive(false);
        changeObject.SetActive(false);
        goShopObject.SetActive(false);
        playnowObject.SetActive(true);

        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
    }


    public void OpenAbilityInfo()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);

        // set ability info
        abilityInfo.SetActive(true);
        scrollviewCollider.SetActive(true);

        // The airbag row always comes first and shows the avatar's default air.
        ability_airbag.Init(Ability.AbilityType.DEFAULT, 0, selectAvatar.defaultAir);
        ability_airbag.gameObject.SetActive(true);

        // Adds one cloned row per ability. Each value is truncated to int, and the third argument
        // is fixed at 0.5 for every ability row.
        for (int i = 0; i < selectAvatar.ability.Count; ++i)
        {
            GameObject obj = Instantiate(ability_item.gameObject) as GameObject;
            obj.SetActive(true);
            obj.transform.parent        = ability_table.transform;
            obj.transform.localScale    = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            list_abilityinfo.Add(obj);

            AbilityInfoItem ability = obj.GetComponent<AbilityInfoItem>();
            ability.Init(selectAvatar.ability[i].type, (int)selectAvatar.ability[i].GetValue(), 0.5f);
        }
        // Repositions the table once after all clones exist, so it lays them out instead of their
        // zero local positions.
        ability_table.Reposition();
    }


    /// <summary>
    /// Hides the panel and destroys every clone from OpenAbilityInfo. Clearing the list lets the
    /// next open start with only the new rows.
    /// </summary>
    public void CloseAbilityInfo()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL);

        abilityInfo.SetActive(false);
        scrollviewCollider.SetActive(false);

        for (int i = 0; i < list_abilityinfo.Count; ++i)
        {
            Destroy(list_abilityinfo[i]);
        }
        list_abilityinfo.Clear();
    }
        

    public void BuyBalloon()
    {
        // Returns early, before any sound or popup, when the checked avatar is already owned.
        if (CostumeItem.checkCostumeItem.avatar.isBuy == true)
        {
            Debug.Log("error1");
            return;
        }

        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);


        // Buying needs gems greater than or equal to the cost. With 100 gems, a cost of 100 goes
        // to the confirm popup, while 101 gets the shortage popup.
        if (CostumeItem.checkCostumeItem.avatar.cost > Envirement.Instance.playerInfo.gem)
        {
            // Loads the shared popup prefab from Resources and parents it under popup_parent. The
            // text is picked by the language code, and an unmatched code falls through to the
            // English text.
            GameObject popup = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))as GameObject)as GameObject;
            popup.transform.parent =popup_parent.transform;
            popup.transform.localScale =Vector3.one;

            if (Envirement.Instance.languege == "kor")
                popup.GetComponent<PopupController>().Init(string.Empty,
                                                           "gem",
                                                           string.Empty,
                                                           "'젬'이 부족합니다.\n젬을 구매 하시겠습니까?",
                                                           "젬 부족",
                                                           string.Empty,
                                                           false);
            else if (Envirement.Instance.languege == "jap")
                popup.GetComponent<PopupController>().Init(string.Empty,
                                                           "gem",
                                                           string.Empty,
                                                           "ジャム不足です。\nジャムを購入しますか?",
                                                           "ジャム不足",
                                                           string.Empty,
                                                           false);
            
            else if (Envirement.Instance.languege == "chitrad")
                popup.GetComponent<PopupController>().Init(string.Empty,
                                                           "gem",
                                                           string.Empty,
                                                           "寶石不足，\n需要購買寶石嗎？",
                                                           "寶石不足",
                                                           string.Empty,
                                                           false);
            
            else if (Envirement.Instance.languege == "chisimp")
                popup.GetComponent<PopupController>().Init(string.Empty,
                                                           "gem",
                                                           string.Empty,
                                                           "宝石不足，\n需要购买宝石吗？",
                                                           "宝石不足",
                                                           string.Empty,
                                                           false);
			
			//LOCATION
			else if (Envirement.Instance.languege == "frn") popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "Votre Joyau est insuffisant. Voulez-vous les acheter ?", "Joyau insuffisant", string.Empty, false);
			else if (Envirement.Instance.languege == "ger") popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "Ihre 'Schmuckedelsteine' reichen nicht aus Möchten Sie sie kaufen?", "Nicht ausreichende Schmuckedelsteine", string.Empty, false);
			else if (Envirement.Instance.languege == "ital") popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "La tua Gemma è insufficiente. Vuoi acquistarne?", "Gemma insufficiente", string.Empty, false);
			else if (Envirement.Instance.languege == "por") popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "Você tem insuficiente \"gema\" Você gostaria de as comprar?", "Gema insuficiente", string.Empty, false);
			else if (Envirement.Instance.languege == "span") popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "Tu Gema es insuficiente ¿Deseas comprarlos?", "Gema insuficiente", string.Empty, false);
            else if (Envirement.Instance.languege == "rus") popup.GetComponent<PopupController>().Init(string.Empty, "gem", string.Empty, "Вам не хватает 'Самоцветов'. Вы хотите приобрести их?", "Недостаточно самоцветов", string.Empty, false);
            
            else
                popup.GetComponent<PopupController>().Init(string.Empty,
                                                           "gem",
                                                           string.Empty,
                                                           "Your Gem is insufficient.\nWould you like to purchase them?",
                                                           "Insufficient Gem",
                                                           string.Empty,
                                                           false);


            // The OK button calls OpenStore on this object by name, so renaming that method breaks
            // the popup.
            popup.GetComponent<PopupController>().SetOKEvent(this.gameObject, "OpenStore");
        }
        else
        {
            // The confirm popup shows the avatar's cost and costume icon; no gems are taken here.
            GameObject popup = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject))as GameObject)as GameObject;
            popup.transform.parent =popup_parent.transform;
            popup.transform.localScale =Vector3.one;

            if (Envirement.Instance.languege == "kor")
                popup.GetComponent<PopupController>().Init(CostumeItem.checkCostumeItem.avatar.cost.ToString(),
                                                           string.Empty,
                                                           "icon_popup_costum",
                                                           "캐릭터를\n구입 하시겠습니까?",
                                                           "구입하기",
                                                           string.Empty,
                                                           false);			 
            else if (Envirement.Instance.languege == "jap")
                popup.GetComponent<PopupController>().Init(CostumeItem.checkCostumeItem.avatar.cost.ToString(),
                                                           string.Empty,
                                                           "icon_popup_costum",
                                                           "キャラクターを\n買いますか?",
                                                           "購入する",
                                                           string.Empty,
                                                           false);
			
            else if (Envirement.Instance.languege == "chitrad")
                popup.GetComponent<PopupController>().Init(CostumeItem.checkCostumeItem.avatar.cost.ToString(),
                                                           string.Empty,
                                                           "icon_popup_costum",
                                                           "您想要購買這個角色嗎？",
                                                           "去購買",
                                                           string.Empty,
                                                           false);
			
            else if (Envirement.Instance.languege == "chisimp")
                popup.GetComponent<PopupController>().Init(CostumeItem.checkCostumeItem.avatar.cost.ToString(),
                                                           string.Empty,
                                                           "icon_popup_costum",
                                                           "您想要购买这个角色吗？",
                                                           "去购买",
                                                           string.Empty,
                                                           false);
			
			//LOCATION
			else if (Envirement.Instance.languege == "frn") popup.GetComponent<PopupController>().Init(CostumeItem.checkCostumeItem.avatar.cost.ToString(), string.Empty, "icon_popup_costum", "Voulez-vous acheter ce personnage ?", "Achetez", string.Empty, false);
			else if (Envirement.Instance.languege == "ger") popup.GetComponent<PopupController>().Init(CostumeItem.checkCostumeItem.avatar.cost.ToString(), string.Empty, "icon_popup_costum", "Möchten Sie diese Spielfigur kaufen?", "Kaufen", string.Empty, false);
			else if (Envirement.Instance.languege == "ital") popup.GetComponent<PopupController>().Init(CostumeItem.checkCostumeItem.avatar.cost.ToString(), string.Empty, "icon_popup_costum", "Vuoi acquistare questo personaggio?", "Compra", string.Empty, false);
			else if (Envirement.Instance.languege == "por") popup.GetComponent<PopupController>().Init(CostumeItem.checkCostumeItem.avatar.cost.ToString(), string.Empty, "icon_popup_costum", "Você gostaria de comprar este personagem?", "Comprar", string.Empty, false);
			else if (Envirement.Instance.languege == "span") popup.GetComponent<PopupController>().Init(CostumeItem.checkCostumeItem.avatar.cost.ToString(), string.Empty, "icon_popup_costum", "¿Deseas comprar este carácter?", "Comprar", string.Empty, false);
            else if (Envirement.Instance.languege == "rus") popup.GetComponent<PopupController>().Init(CostumeItem.checkCostumeItem.avatar.cost.ToString(), string.Empty, "icon_popup_costum", "Вы хотите приобрести этого персонажа?", "Купить", string.Empty, false);
            
            else
                popup.GetComponent<PopupController>().Init(CostumeItem.checkCostumeItem.avatar.cost.ToString(),
                                                           string.Empty,
                                                           "icon_popup_costum",
                                                           "Would you like to purchase this character?",
                                                           "Buy",
                                                           string.Empty,
                                                           false);


            // Gems are taken only when the player presses OK, which calls BuyBalloonEvent by name.
            popup.GetComponent<PopupController>().SetOKEvent(this.gameObject, "BuyBalloonEvent");
        }
    }



    /// <summary>
    /// Opens the duty-free shop in one of three ways and returns the opened controller in d. Only
    /// the first way plays a click sound.
    /// </summary>
    public void OpenShop()
    {
        DutyFreeController d = null;

        // check all parent
        if (myballoon != null &&
            (myballoon.result != null || myballoon.h_result != null || myballoon.m_result != null))
        {
            GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);

            GameObject obj     = Instantiate(Resources.Load("Game/UI/DutyFree", typeof(GameObject)) as GameObject) as GameObject;
            obj.transform.parent     = duty_parent.transform;
            obj.transform.localScale = Vector3.one;

            // Six specific characters open the COSTUME page with second argument 2, and all others
            // with 0; the same choice is repeated in the two branches below.
            if (selectAvatar.index == Envirement.CharacterInfo.CHAR_ANUBIZU ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_TOMTEMI ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_PENGUIN ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_MINIFUGGY ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_MAGICIANPOLA ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_WITCHBIKI
            )
                obj.GetComponent<DutyFreeController>().Init(DutyFreeController.Page.COSTUME, 2);
            else
                obj.GetComponent<DutyFreeController>().Init(DutyFreeController.Page.COSTUME, 0);

            d = obj.GetComponent<DutyFreeController>();
        }

        // check WorldMenuController
        else if (GameObject.FindGameObjectWithTag("HUDController").GetComponent<WorldMenuController>() != null)
        {
            if (selectAvatar.index == Envirement.CharacterInfo.CHAR_ANUBIZU ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_TOMTEMI ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_PENGUIN ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_MINIFUGGY ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_MAGICIANPOLA ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_WITCHBIKI
            )
                d = GameObject.FindGameObjectWithTag("HUDController").GetComponent<WorldMenuController>().DutyFree(DutyFreeController.Page.COSTUME, 2);
            else
                d = GameObject.FindGameObjectWithTag("HUDController").GetComponent<WorldMenuController>().DutyFree(DutyFreeController.Page.COSTUME, 0);
        }

        // check mainMenuController
        else if (GameObject.FindGameObjectWithTag("HUDController").GetComponent<MainMenuController>() != null)
        {
            if (selectAvatar.index == Envirement.CharacterInfo.CHAR_ANUBIZU ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_TOMTEMI ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_PENGUIN ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_MINIFUGGY ||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_MAGICIANPOLA||
                selectAvatar.index == Envirement.CharacterInfo.CHAR_WITCHBIKI

            )
                d = GameObject.FindGameObjectWithTag("HUDController").GetComponent<MainMenuController>().DutyFree(DutyFreeController.Page.COSTUME, 2);
            else
                d = GameObject.FindGameObjectWithTag("HUDController").GetComponent<MainMenuController>().DutyFree(DutyFreeController.Page.COSTUME, 0);
        }

        // d stays null when no branch matched, and then the shop is not linked back to this
        // screen.
        if (d != null)
            d.costume = this;   
    }

    /// <summary>
    /// Rescans the rows for the selected avatar and marks its row checked and selected. It then
    /// scrolls with the same 148-per-row and minus-592 rule as Start, and shows Play Now.
    /// </summary>
    public void DutySetCostume()
    {
        int costumeTableSize = 0;
        float contactPosY       = 0.0f;
        for (int i = 0; i < costumes.Count; ++i)
        {
            if (costumes[i].avatar.Equals(Envirement.Instance.GetSelectAvatar()))
            {
                costumes[i].SetCheck(true);
                costumes[i].SetSelect(true);
                contactPosY = (float)costumeTableSize + 5.0f; 
            }

            costumeTableSize += 148;
        }

        UIPanel panel = scrollView.GetComponent<UIPanel>();
        // Sets the position absolutely from scrollposY, so repeated calls do not drift. For
        // example, an offset of 449 with base 0 gives y 449.
        panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, Mathf.Clamp( contactPosY, 0, (float)(costumeTableSize - 592) ) + scrollposY, 0);
        // Makes clipOffset the negative of the scroll distance, e.g. -449 for y 449. This matches
        // what SetListPosition would give from the unscrolled position.
        panel.clipOffset = new Vector2(0, scrollposY - panel.transform.localPosition.y);

        gemObject.SetActive(false);
        changeObject.SetActive(false);
        goShopObject.SetActive(false);
        playnowObject.SetActive(true);
    }


    public void OpenStore()
    {
        // The gem store is parented under the GemController found on the object tagged
        // HUDController, not under this screen.
        GameObject obj = Instantiate(Resources.Load("Game/UI/GemStore", typeof(GameObject)) as GameObject) as GameObject;
        obj.transform.parent     = GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().gemstore_parent.transform;
        obj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// OK handler of the purchase popup. Gems are deducted and the avatar is marked bought only
    /// when a HUDController with a GemController exists. The button change and the selection below
    /// run in either case.
    /// </summary>
    public void BuyBalloonEvent()
    {
        GameObject hudController = GameObject.FindGameObjectWithTag("HUDController");
        if (hudController != null)
        {
            GemController gemController = hudController.GetComponent<GemController>();
            if (gemController != null)
            {
                // Passes the negated cost to AddGem, so a cost of 300 removes 300 gems.
                gemController.AddGem(-CostumeItem.checkCostumeItem.avatar.cost);
                Envirement.Instance.SetBuyAvatar(CostumeItem.checkCostumeItem.avatar);
            }
            else
                Debug.Log("No serch GemController");
        }

        // gem set
        gemObject.SetActive(false);
        changeObject.SetActive(true);

        // The bought avatar is selected at once and its row is marked selected.
        Envirement.Instance.SelectBalloon(CostumeItem.checkCostumeItem.avatar.index);

        CostumeItem.checkCostumeItem.SetSelect(true);
        // Re-initialises selectCostumeItem with its own avatar, so the row redraws from the
        // updated avatar data.
        CostumeItem.selectCostumeItem.Init(this, CostumeItem.selectCostumeItem.avatar);
    }



    /// <summary>
    /// Cycles through the clips in order rather than at random, skipping clip 0. With four clips
    /// and aniIndex 0, successive calls play clips 1, 2, 3, 1, and so on. Each call also schedules
    /// the return to clip 0.
    /// </summary>
    public void AvatarRandomAnimation()
    {
        Animator anim = avatarObj.GetComponentInChildren<Animator>();
        if (anim != null)
        {
            aniIndex++;
            if (aniIndex >= anim.runtimeAnimatorController.animationClips.Length)
            {
                aniIndex = 1; 
            }

            anim.Play(anim.runtimeAnimatorController.animationClips[aniIndex].name);


            // Started by name, so it can also be stopped by that name.
            StartCoroutine("AvatarAnimationIdle");
        }             
    }
    /// <summary>
    /// Waits one second, then plays clip 0. If the animator controller was swapped to one with
    /// fewer clips, aniIndex is reset to 1 so the next call stays in range.
    /// </summary>
    IEnumerator AvatarAnimationIdle()
    {
        yield return new WaitForSeconds (1.0f);

        Animator anim = avatarObj.GetComponentInChildren<Animator>();
        if (anim != null)
        {
            if (aniIndex >= anim.runtimeAnimatorController.animationClips.Length)
            {
                aniIndex = 1;
            }

            anim.Play(anim.runtimeAnimatorController.animationClips[0].name);
        }
    }

    /// <summary>
    /// Updates every assigned parent so it shows the current avatar, then pops the focus pushed in
    /// Start and destroys this screen.
    /// </summary>
    public void Close()
    {
        // change player character (mainmenus)
        // another game meta
        if (myballoon != null)
        {
            // myballoon also gets StatusChange; the result screens only get AvatarChange.
            myballoon.AvatarChange();
            myballoon.StatusChange();
        }

        // another game meta
        if (result != null)
        {
            result.AvatarChange();
        }

        if (h_result != null)
        {
            h_result.AvatarChange();
        }

        if (m_result != null)
        {
            m_result.AvatarChange();
        }

        Envirement.Instance.PopFocus();

        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL);

        Destroy(this.gameObject);
    }




    /// <summary>
    /// First tutorial step: sets the intro text for the current language code, falling back to
    /// English. It then registers TutorialStep2 by name as the next event.
    /// </summary>
    public void TutorialStep1()
    {
        if(Envirement.Instance.languege.Equals("kor"))
            tutorial.GetComponent<TutorialTextEditer>().label_text.text = "다양한 캐릭터를 구매하고 적용할 수\n있습니다. 무료 캐릭터와 능력치가\n적용된 유료 캐릭터가 있습니다.";
        else if(Envirement.Instance.languege.Equals("jap"))
            tutorial.GetComponent<TutorialTextEditer>().label_text.text = "多様なキャラクターを購入し、適用できます。無料キャラクターと能力値が適用された有料キャラクターがあります。";
       
        else if(Envirement.Instance.languege.Equals("chisimp"))
            tutorial.GetComponent<TutorialTextEditer>().label_text.text = "您可试用或者购买各种角色。\n我们准备了免费的角色和付费的角色。";
		
        else if(Envirement.Instance.languege.Equals("chitrad"))
            tutorial.GetComponent<TutorialTextEditer>().label_text.text = "您可試用或者購買各種角色。\n我們準備了免費的角色和付費的角色。";
		
		//LOCATION
		else if (Envirement.Instance.languege == "frn") tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Vous pouvez acheter et appliquer des personnages divers. Il y a le Personnage Gratuit et des Personnages Payés avec des capacités spéciales appliquées.";
		else if (Envirement.Instance.languege == "ger") tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Sie können verschiedene Spielfiguren kaufen and spielen. Es gibt kostenlose und bezahlbare Spielfiguren mit besonderen Fähigkeiten und Fertigkeiten.";
		else if (Envirement.Instance.languege == "ital") tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Puoi acquistare e usare diversi personaggi. Ci sono personaggi Gratis e personaggi A pagamento con abilità speciali applicate.";
		else if (Envirement.Instance.languege == "por") tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Você pode comprar e aplicar diversos personagens. Há personagens gratuitos e personagens pagos com habilidades especiais aplicadas.";
		else if (Envirement.Instance.languege == "span") tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Puedes comprar y aplicar diversos carácteres. Aquí están aplicados el Carácter Gratis y Pagado con habilidades especiales.";
		else if (Envirement.Instance.languege == "rus") tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Вы можете приобрести и играть различными персонажами. Есть бесплатные и платные персонажи с особыми навыками и способностями.";

        else
            tutorial.GetComponent<TutorialTextEditer>().label_text.text = "You can purchase and apply diverse characters. There are Free character and Paid characters with special abilities applied.";


        // The tutorial component calls TutorialStep2 by name, so the step methods must stay public
        // with these exact names.
        tutorial.GetComponent<TutorialTextEditer>().SetEvent(this.gameObject, "TutorialStep2");
    }

    /// <summary>
    /// Second step: shows the arrow, sets the ability hint text and chains TutorialStep3 the same
    /// way.
    /// </summary>
    public void TutorialStep2()
    {
        tutorial.GetComponent<TutorialTextEditer>().arrowInfo.SetActive(true);

        if(Envirement.Instance.languege.Equals("kor"))
            tutorial.GetComponent<TutorialTextEditer>().label_text.text = "캐릭터의 능력치를 확인하세요.";
        else if(Envirement.Instance.languege.Equals("jap"))
            tutorial.GetComponent<TutorialTextEditer>().label_text.text = "キャラクターの能力値を\n確認してください";
        else if(Envirement.Instance.languege.Equals("chisimp"))
            tutorial.GetComponent<TutorialTextEditer>().label_text.text = "请确认角色的能力值。";
        else if(Envirement.Instance.languege.Equals("chitrad"))
            tutorial.GetComponent<TutorialTextEditer>().label_text.text = "請確認角色的能力值。";
        
		//LOCATION
		else if (Envirement.Instance.languege == "frn") tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Vérifiez le niveau de capacité de votre personnage.";
		else if (Envirement.Instance.languege == "ger") tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Überprüfen Sie das Fähigkeitsniveau Ihrer Spielfigur.";
		else if (Envirement.Instance.languege == "ital") tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Controlla il livello di abilità del tuo personaggio.";
		else if (Envirement.Instance.languege == "por") tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Verifique o nível de habilidade do seu personagem.";
		else if (Envirement.Instance.languege == "span") tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Revisa el nivel de habilidad de tu carácter.";
		else if (Envirement.Instance.languege == "rus") tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Проверьте уровень способности вашего персонажа.";

        else
            tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Check the ability level of your character.";

        tutorial.GetComponent<TutorialTextEditer>().SetEvent(this.gameObject, "TutorialStep3");
    }

    /// <summary>
    /// Final step: hides the arrow and the tutorial. From then on, Update lets Escape close the
    /// screen again.
    /// </summary>
    public void TutorialStep3()
    {
        tutorial.GetComponent<TutorialTextEditer>().arrowInfo.SetActive(false);
        tutorial.SetActive(false);
    }


}
