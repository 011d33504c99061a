/*
 * Drives the balloon status screen. Start pushes the MYBALLOON focus and draws the avatar, the
 * upgrade gauges and the item slots. Close pops that focus and destroys the screen, so the two
 * calls must stay paired. The item slots are redrawn every frame from playerInfo.itemslot, and the
 * slot buttons, the item entries and the stores all change that array. The gem store, item store,
 * costume and build-up screens are created from Resources prefabs under the parents assigned here.
 * The costume screen gets the result controllers passed on, and the build-up screens get this
 * controller. On the first visit, and only when no result controller is assigned, a seven-step
 * tutorial runs, each step handing the next step's name to the tutorial object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MyBalloonController : MonoBehaviour {
    [SerializeField] GemInfo geminfo;
    [SerializeField] HeartInfo heartinfo;
    [SerializeField] UnityEngine.GameObject exitButton;
    [SerializeField] UnityEngine.GameObject costumeButton;

    public UnityEngine.GameObject popup_parent;
    [SerializeField] UnityEngine.GameObject itemstore_parent;
    [SerializeField] UnityEngine.GameObject costume_parent;
    [SerializeField] UnityEngine.GameObject buildup_parent;
    
    [SerializeField] UILabel label_balloonName;
    [SerializeField] UISprite sprite_gage;
    [SerializeField] UILabel label_airbox;
    [SerializeField] UnityEngine.GameObject avatarObj;
    [SerializeField] UnityEngine.GameObject[] itemslot;
    /// <summary>
    /// Index of the avatar animation clip played last. Clip 0 is kept for idle, so the value cycles
    /// from 1 upward.
    /// </summary>
    int aniIndex;

    [SerializeField] UISprite sprite_airGage;
    [SerializeField] UnityEngine.GameObject airMaxIcon;
    [SerializeField] UILabel label_aircount;
    [SerializeField] UILabel label_airLV;
    /// <summary>
    /// Set only by OpenAirBuildUp. The water build-up screen gets no stored reference.
    /// </summary>
    [HideInInspector]
    public BuildUpController airbuildup;

    [SerializeField] UISprite sprite_waterGage;
    [SerializeField] UnityEngine.GameObject waterMaxIcon;
    [SerializeField] UILabel label_watercount;
    [SerializeField] UILabel label_waterLV;

    [SerializeField] UnityEngine.GameObject abilityInfo;
    [SerializeField] UITable ability_table;
    [SerializeField] AbilityInfoItem ability_airbag;
    [SerializeField] AbilityInfoItem ability_item;

    [SerializeField]
    List<UnityEngine.GameObject> ability = new List<UnityEngine.GameObject>();
    [SerializeField]
    List<UnityEngine.GameObject> list_abilityinfo = new List<UnityEngine.GameObject>();

    /// <summary>
    /// The three result controllers are only handed on to the costume screen. If any of them is
    /// assigned, Start skips the tutorial.
    /// </summary>
    public ResultController result;
    public HalloResultController h_result;
    public InfinityFlyResultController m_result;

    [SerializeField]
    public TutorialTextEditer tutorial;

    void Start()
    {
        // The focus is pushed before anything else, because Update compares isFocus with MYBALLOON
        // to decide whether Escape closes this screen.
        Envirement.Instance.PushFocus(Envirement.Focus.MYBALLOON);
        geminfo.Init();
        heartinfo.Init();
        AvatarChange();
        StatusChange();
        ItemSlotSetting();

        // The flag is set to 1 before the tutorial starts, so it runs only once.
        if (result == null && h_result == null && m_result == null && Envirement.Instance.playerInfo.TutorialMyBalloon == 0)
        {
            Envirement.Instance.playerInfo.TutorialMyBalloon = 1;
            TutorialStep1();
        }
    }

    void Update()
    {
        // Escape closes the screen only when this is the focused screen and no tutorial is
        // showing. Otherwise a screen opened on top, or the tutorial, would be skipped over.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Envirement.Instance.isFocus == Envirement.Focus.MYBALLOON)
            {
                if (tutorial.gameObject.activeSelf == false)
                {
                    Close();
                }
            }
        }
        // Redrawn every frame, so changes made to playerInfo.itemslot by the item entries or the
        // stores show without an explicit refresh.
        ItemSlotSetting();
    }

    /// <summary>
    /// Maps each slot code to a button sprite: 0 air charger, 1 booster, 2 shield, 3 time stopper,
    /// 4 compass, 5 magnetic. Any other code hides the slot. playerInfo.itemslot must have at least
    /// as many entries as the itemslot array.
    /// </summary>
    public void ItemSlotSetting()
    {
        for (int i = 0; i < itemslot.Length; i++)
        {
            if (Envirement.Instance.playerInfo.itemslot[i] == 0)
            {
                itemslot[i].SetActive(true);
                //Slot for Add Air
                itemslot[i].GetComponent<UIButton>().normalSprite = "icon_aircharger";
            }
            else if (Envirement.Instance.playerInfo.itemslot[i] == 1)
            {
                itemslot[i].SetActive(true);
                //Boost
                itemslot[i].GetComponent<UIButton>().normalSprite = "icon_booster";
            }
            else if (Envirement.Instance.playerInfo.itemslot[i] == 2)
            {
                itemslot[i].SetActive(true);
                //shield
                itemslot[i].GetComponent<UIButton>().normalSprite = "icon_shield";
            }
            else if (Envirement.Instance.playerInfo.itemslot[i] == 3)
            {
                itemslot[i].SetActive(true);
                //time scale
                itemslot[i].GetComponent<UIButton>().normalSprite = "icon_timestopper";
            }
            else if (Envirement.Instance.playerInfo.itemslot[i] == 4)
            {
                itemslot[i].SetActive(true);
                itemslot[i].GetComponent<UIButton>().normalSprite = "icon_compass";
            }
            else if (Envirement.Instance.playerInfo.itemslot[i] == 5)
            {
                itemslot[i].SetActive(true);
                //item Magnetic
                itemslot[i].GetComponent<UIButton>().normalSprite = "icon_magnetic";
            }
            else
            {
                itemslot[i].GetComponent<UIButton>().normalSprite = "temp";
                itemslot[i].SetActive(false);
            }

            // MakePixelPerfect resizes the sprite to its source size, so the scale is set back to
            // 0.22 afterwards to keep every icon the same size.
            itemslot[i].GetComponent<UISprite>().MakePixelPerfect();
            itemslot[i].transform.localScale = Vector3.one * 0.22f;
        }
    }

    /// <summary>
    /// Sound and redraw happen only when playerInfo accepts the item. The result is returned so the
    /// caller can tell whether the item was equipped.
    /// </summary>
    public bool SetItemSlot(Envirement.ItemInfo _info)
    {
        if (Envirement.Instance.playerInfo.AddItemSlot(_info))
        {
            GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
            ItemSlotSetting();
            return true;
        }
        return false;
    }

    /// <summary>
    /// PutItemSlot0 through PutItemSlot3 are button handlers that each empty one fixed slot index
    /// and redraw the slots.
    /// </summary>
    public void PutItemSlot0()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
        Envirement.Instance.playerInfo.PutItemSlot(0);
        ItemSlotSetting();
    }

    public void PutItemSlot1()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
        Envirement.Instance.playerInfo.PutItemSlot(1);
        ItemSlotSetting();
    }

    public void PutItemSlot2()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
        Envirement.Instance.playerInfo.PutItemSlot(2);
        ItemSlotSetting();
    }
    public void PutItemSlot3()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
        Envirement.Instance.playerInfo.PutItemSlot(3);
        ItemSlotSetting();
    }

    /// <summary>
    /// Draws the selected avatar's name, air gauge, abilities and animator. The ability list must
    /// have at least three entries, because unused ones up to index 2 are hidden.
    /// </summary>
    public void AvatarChange()
    {
        Avatar _a = Envirement.Instance.GetSelectAvatar();

        label_balloonName.text = _a.name;

        // defaultAir is a fill fraction. Exactly 1 shows "Full", and any other value shows as a
        // percentage, for example 0.5 shows 50.
        sprite_gage.fillAmount = _a.defaultAir;

        if (_a.defaultAir == 1f)
        {
            label_airbox.text = "Full";
        }
        else
        {
            label_airbox.text = (_a.defaultAir * 100f).ToString();
        }
        
        for (int i = 0; i < _a.ability.Count; i++)
        {
            ability[i].SetActive(true);

            ability[i].GetComponent<AbilityUI>().icon.spriteName = _a.ability[i].GetSpriteName();
            // Only positive values get a "+" added. A value of 3 shows "+3", a negative value
            // keeps its own minus sign, and 0 shows "0".
            ability[i].GetComponent<AbilityUI>().text.text = string.Format("{0}{1}",_a.ability[i].GetValue() > 0f? "+" : string.Empty,_a.ability[i].GetValue());
        }
        for (int i = _a.ability.Count; i < 3; i++)
        {
            ability[i].SetActive(false);
        }
        avatarObj.SetActive(true);
        // Swaps the animator controller loaded from the avatar's animatorPath, so the preview
        // plays that costume's clips.
        avatarObj.GetComponent<UnityEngine.Animator>().runtimeAnimatorController = Resources.Load(_a.animatorPath, typeof(UnityEngine.RuntimeAnimatorController)) as UnityEngine.RuntimeAnimatorController;
    }

    /// <summary>
    /// Gauge width grows from 10 to 174 as the maximum rises from its base toward the upgrade cap.
    /// For example, maxAir 80 with upgradeMaxAir 100 gives t = round(164 * 20 / 40) = 82 and width
    /// 92. At the base value t is 0 and the gauge is hidden.
    /// </summary>
    public void StatusChange()
    {
        int t = Mathf.RoundToInt(164f * (Envirement.Instance.playerInfo.maxAir - 60f)/(Envirement.Instance.upgradeMaxAir-60f));

        if(t==0)
        {
         sprite_airGage.gameObject.SetActive(false);
        }
        else
        {
          sprite_airGage.gameObject.SetActive(true);
        }
        sprite_airGage.width = 10 + t;
       

        // The max icon appears once the player's value reaches the upgrade cap.
        if (Envirement.Instance.playerInfo.maxAir >= Envirement.Instance.upgradeMaxAir)
        {
            airMaxIcon.SetActive(true);
        }
        else
        {
            airMaxIcon.SetActive(false);
        }
        label_aircount.text = string.Format("{0}/{1}", Envirement.Instance.playerInfo.maxAir, Envirement.Instance.upgradeMaxAir);
        // The air level rises by one every 5 points above 60, so 60 is Lv.1 and 80 is Lv.5.
        label_airLV.text = "Lv." + ((Envirement.Instance.playerInfo.maxAir - 60) / 5 + 1).ToString();


       // Uses the same 164-pixel scaling as air, but with a base of 5. maxWater 7 with a cap of 9
       // gives t = 82.
       t = Mathf.RoundToInt(164f * (Envirement.Instance.playerInfo.maxWater - 5f) / (Envirement.Instance.upgradeMaxWater - 5f));
        if (t == 0)
        {
            sprite_waterGage.gameObject.SetActive(false);
        }
        else
        {
            sprite_waterGage.gameObject.SetActive(true);
        }
        sprite_waterGage.width = 10 + t;
        if (Envirement.Instance.playerInfo.maxWater >= Envirement.Instance.upgradeMaxWater)
        {
            waterMaxIcon.SetActive(true);
        }
        else
        {
            waterMaxIcon.SetActive(false);
        }
        label_watercount.text = string.Format("{0}/{1}", Envirement.Instance.playerInfo.maxWater, Envirement.Instance.upgradeMaxWater);
        // The water level rises by one per point above 5, so 5 is Lv.1 and 7 is Lv.3.
        label_waterLV.text = "Lv." + (Envirement.Instance.playerInfo.maxWater - 5 + 1).ToString();
    }

    /// <summary>
    /// Plays the next non-idle clip and queues a return to idle. With 4 clips, taps play clips 1,
    /// 2, 3, 1 and so on. Each call starts its own AvatarAnimationIdle by name, so quick taps queue
    /// several returns to idle.
    /// </summary>
    public void AvatarRandomAnimation()
    {
        var ani = avatarObj.GetComponentInChildren<UnityEngine.Animator>();
        if (ani != null)
        {
            aniIndex++;
            if (aniIndex >= ani.runtimeAnimatorController.animationClips.Length)
            {
                aniIndex = 1;
            }
            ani.Play(ani.runtimeAnimatorController.animationClips[aniIndex].name);

            StartCoroutine("AvatarAnimationIdle");
        }
    }

    /// <summary>
    /// After one second the animator goes back to clip 0, the idle clip. The animator is looked up
    /// again because the avatar may have changed during the wait.
    /// </summary>
    IEnumerator AvatarAnimationIdle()
    {
        yield return new WaitForSeconds(1f);
        var ani = avatarObj.GetComponentInChildren<UnityEngine.Animator>();
        if (ani != null)
        {
            if (aniIndex >= ani.runtimeAnimatorController.animationClips.Length)
            {
                aniIndex = 1;
            }
            ani.Play(ani.runtimeAnimatorController.animationClips[0].name);
        }
    }

    /// <summary>
    /// Shows the ability popup. The first row is the fixed air row, built from defaultAir. Then one
    /// copy of the ability_item template is made per avatar ability and placed in the table. Each
    /// copy is recorded in list_abilityinfo so that CloseAbilityInfo can destroy it.
    /// </summary>
    public void OpenAbilityInfo()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
        abilityInfo.SetActive(true);

        Avatar _a = Envirement.Instance.GetSelectAvatar();
        ability_airbag.Init(Ability.AbilityType.DEFAULT, 0,_a.defaultAir);
        ability_airbag.gameObject.SetActive(true);

        for (int i = 0; i < _a.ability.Count; i++)
        {
            GameObject _ai = Instantiate(ability_item.gameObject) as GameObject;
            _ai.SetActive(true);
            // After the copy is parented, its scale and position are reset, so it starts at the
            // table's origin and Reposition can lay it out.
            _ai.transform.parent = ability_table.transform;
            _ai.transform.localScale = Vector3.one;
            _ai.transform.localPosition = Vector3.zero;

            list_abilityinfo.Add(_ai);

            AbilityInfoItem _ab = _ai.GetComponent<AbilityInfoItem>();
            // The ability value is cast to int here, so any fractional part is dropped for this
            // row.
            _ab.Init(_a.ability[i].type,(int)_a.ability[i].GetValue(),0.5f);
        }
        ability_table.Reposition();
    }

    /// <summary>
    /// Destroys every row copy made by OpenAbilityInfo and empties the list. The template and the
    /// air row are left in place.
    /// </summary>
    public void CloseAbilityInfo()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL, true, 0f);
        abilityInfo.SetActive(false);
        for (int i = 0; i < list_abilityinfo.Count; i++)
        {
            Destroy(list_abilityinfo[i]);
        }
        list_abilityinfo.Clear();
    }

    public void OpenGemStore()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
        // The gem store is parented under the HUD's GemController rather than a parent on this
        // screen. Because of that, the HUDController-tagged object must exist.
        var store = Instantiate(Resources.Load("Game/UI/GemStore", typeof(GameObject))) as GameObject;
        store.transform.parent = GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().gemstore_parent.transform;
        // The scale is set back to one after parenting, because setting transform.parent keeps the
        // world scale.
        store.transform.localScale = UnityEngine.Vector3.one;
    }

    public void OpenItemStore()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
        var store = Instantiate(Resources.Load("Game/UI/ItemStore", typeof(GameObject))) as GameObject;
        store.transform.parent = itemstore_parent.transform;
        store.transform.localScale = UnityEngine.Vector3.one;
    }

    /// <summary>
    /// The avatar preview is hidden only when the prefab has a CostumeController. That controller
    /// receives this screen and the result controllers.
    /// </summary>
    public void OpenCostume()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
        var store = Instantiate(Resources.Load("Game/UI/Costume", typeof(GameObject))) as GameObject;
        store.transform.parent = costume_parent.transform;
        store.transform.localScale = UnityEngine.Vector3.one;

        CostumeController controller = store.GetComponent<CostumeController>();
        if (controller != null)
        {
            avatarObj.SetActive(false);
            controller.myballoon = this;
            controller.result = result;
            controller.h_result = h_result;
            controller.m_result = m_result;
        }
    }

    /// <summary>
    /// The air and water build-up screens both open under costume_parent and get this controller
    /// through Init.
    /// </summary>
    public void OpenAirBuildUp()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
        var store = Instantiate(Resources.Load("Game/UI/AirBuildUp", typeof(GameObject))) as GameObject;
        store.transform.parent = costume_parent.transform;
        store.transform.localScale = UnityEngine.Vector3.one;
        airbuildup = store.GetComponent<BuildUpController>();
        airbuildup.Init(this);
    }

    public void OpenWaterBuildUp()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
        var store = Instantiate(Resources.Load("Game/UI/WaterBuildUp", typeof(GameObject))) as GameObject;
        store.transform.parent = costume_parent.transform;
        store.transform.localScale = UnityEngine.Vector3.one;
        store.GetComponent<BuildUpController>().Init(this);
    }

    public void SetExitButton(bool b)
    {
        exitButton.SetActive(b);
    }

    public void SetCostumeButton(bool b)
    {
        costumeButton.SetActive(b);
    }

    /// <summary>
    /// Pops the focus pushed in Start before the object is destroyed, so the screen below gets
    /// Escape again.
    /// </summary>
    public void Close()
    {
        Envirement.Instance.PopFocus();
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL, true, 0f);
        Destroy(gameObject);
    }

    /// <summary>
    /// Every tutorial step picks its text by the languege code and falls back to English for any
    /// unknown code. It then passes the next step's method name to tutorial.SetEvent on this
    /// object, chaining steps 1 to 7.
    /// </summary>
    public void TutorialStep1()
    {
        tutorial.gameObject.SetActive(true);
        if(Envirement.Instance.languege.Equals("kor"))
        {
            tutorial.label_text.text = "사용자의 캐릭터 정보를 확인할 수\n있습니다. 캐릭터를 강화하고 아이템을\n장착, 해제할 수 있습니다.";
        }
        else if (Envirement.Instance.languege.Equals("jap"))
        {
            tutorial.label_text.text = "ユーザーのキャラクター情報が確認できます。キャラクターを強化し、アイテムを装着、解除できます。";
        }
        else if (Envirement.Instance.languege.Equals("chisimp"))
        {
            tutorial.label_text.text = "可以确认玩家角色的信息。\n可以角色强化，道具使用/解除。";
        }
        else if (Envirement.Instance.languege.Equals("chitrad"))
        {
            tutorial.label_text.text = "可以確認玩家角色的資訊。\n可以角色強化，道具使用/解除。";
        }
        else if (Envirement.Instance.languege == "frn")
        {
            tutorial.label_text.text = "Vous pouvez vérifier les informations de personnage ici. Vous pouvez mettre à niveau votre personnage, équiper ou supprimer des éléments.";
        }
        else if (Envirement.Instance.languege == "ger")
        {
            tutorial.label_text.text = "Hier können Sie Informationen über die Spielfigur überprüfen. Sie können Ihre Spielfigur aktualisieren, ausrüsten oder Gegenstände beseitigen.";
        }
        else if (Envirement.Instance.languege == "ital")
        {
            tutorial.label_text.text = "Puoi controllare le informazioni sul personaggio qui. Puoi aggiornare il tuo personaggio, equipaggiare o rimuovere articoli.";
        }
        else if (Envirement.Instance.languege == "por")
        {
            tutorial.label_text.text = "Você pode verificar as informações sobre o personagem aqui. Você pode atualizar seu personagem, equipar ou remover os itens.";
        }
        else if (Envirement.Instance.languege == "span")
        {
            tutorial.label_text.text = "Puedes revisar aquí la información sobre el carácter. Puedes revisar tu carácter, equipar o eliminar unidades.";
        }
        else if (Envirement.Instance.languege == "rus")
        {
            tutorial.label_text.text = "Здесь вы можете посмотреть информацию о персонаже. Вы можете улучшить своего персонажа, надевать и снимать с него предметы.";
        }
        else
        {
            tutorial.label_text.text = "You can check the character information here. You can upgrade your character, equip or remove items.";
        }
        tutorial.SetEvent(gameObject, "TutorialStep2");
    }

    /// <summary>
    /// From here on, arrows point at the upgrade, costume, item store and item slot controls in
    /// turn. Each step turns off the previous step's arrow.
    /// </summary>
    public void TutorialStep2()
    {
        tutorial.arrowUpgrade.SetActive(true);
        if (Envirement.Instance.languege.Equals("kor"))
        {
            tutorial.label_text.text = "캐릭터의 기본능력을 강화합니다.";
        }
        else if (Envirement.Instance.languege.Equals("jap"))
        {
            tutorial.label_text.text = "キャラクターの基本能力を強化します。";
        }
        else if (Envirement.Instance.languege.Equals("chisimp"))
        {
            tutorial.label_text.text = "强化角色的基本能力。";
        }
        else if (Envirement.Instance.languege.Equals("chitrad"))
        {
            tutorial.label_text.text = "強化角色的基本能力。";
        }
        else if (Envirement.Instance.languege == "frn")
        {
            tutorial.label_text.text = "Mettez à niveau la capacité de base de votre personnage.";
        }
        else if (Envirement.Instance.languege == "ger")
        {
            tutorial.label_text.text = "Grundlegende Fähigkeit Ihrer Spielfigur aktualisieren.";
        }
        else if (Envirement.Instance.languege == "ital")
        {
            tutorial.label_text.text = "Aggiorna la capacità di base del tuo personaggio.";
        }
        else if (Envirement.Instance.languege == "por")
        {
            tutorial.label_text.text = "Atualize a capacidade básica de seu personagem.";
        }
        else if (Envirement.Instance.languege == "span")
        {
            tutorial.label_text.text = "Actualiza la habilidad básica de tu carácter.";
        }
        else if (Envirement.Instance.languege == "rus")
        {
            tutorial.label_text.text = "Улучшите базовые способности своего персонажа.";
        }
        else
        {
            tutorial.label_text.text = "Upgrade the basic ability of your character.";
        }
        tutorial.SetEvent(gameObject, "TutorialStep3");
    }

    public void TutorialStep3()
    {
        tutorial.arrowUpgrade.SetActive(false);
        tutorial.arrowCostume.SetActive(true);
        if (Envirement.Instance.languege.Equals("kor"))
        {
            tutorial.label_text.text = "코스튬으로 이동합니다.";
        }
        else if (Envirement.Instance.languege.Equals("jap"))
        {
            tutorial.label_text.text = "コスチュームに移動します。";
        }
        else if (Envirement.Instance.languege.Equals("chisimp"))
        {
            tutorial.label_text.text = "移动至服装店。";
        }
        else if (Envirement.Instance.languege.Equals("chitrad"))
        {
            tutorial.label_text.text = "移動至服裝店。";
        }
        else if (Envirement.Instance.languege == "frn")
        {
            tutorial.label_text.text = "Déplacez vers Costumes.";
        }
        else if (Envirement.Instance.languege == "ger")
        {
            tutorial.label_text.text = "Zur Anzüge übergehen.";
        }
        else if (Envirement.Instance.languege == "ital")
        {
            tutorial.label_text.text = "Spostati a Vestiti.";
        }
        else if (Envirement.Instance.languege == "por")
        {
            tutorial.label_text.text = "Mova para Trajes.";
        }
        else if (Envirement.Instance.languege == "span")
        {
            tutorial.label_text.text = "Pasa a los Trajes.";
        }
        else if (Envirement.Instance.languege == "rus")
        {
            tutorial.label_text.text = "Перейти к вкладке \"Костюмы\".";
        }
        else
        {
            tutorial.label_text.text = "Move to Costumes.";
        }
        tutorial.SetEvent(gameObject, "TutorialStep4");
    }

    public void TutorialStep4()
    {
        tutorial.arrowCostume.SetActive(false);
        tutorial.arrowItemStore.SetActive(true);
        if (Envirement.Instance.languege.Equals("kor"))
        {
            tutorial.label_text.text = "아이템 스토어로 이동합니다.";
        }
        else if (Envirement.Instance.languege.Equals("jap"))
        {
            tutorial.label_text.text = "アイテムストアに移動します。";
        }
        else if (Envirement.Instance.languege.Equals("chisimp"))
        {
            tutorial.label_text.text = "移动至道具店。";
        }
        else if (Envirement.Instance.languege.Equals("chitrad"))
        {
            tutorial.label_text.text = "移動至道具店。";
        }
        else if (Envirement.Instance.languege == "frn")
        {
            tutorial.label_text.text = "Déplacez vers Magasin des Articles.";
        }
        else if (Envirement.Instance.languege == "ger")
        {
            tutorial.label_text.text = "Zum Gegenstand-Laden übergehen.";
        }
        else if (Envirement.Instance.languege == "ital")
        {
            tutorial.label_text.text = "Spostati al Negozio di Articoli.";
        }
        else if (Envirement.Instance.languege == "por")
        {
            tutorial.label_text.text = "Mova para a Loja de Itens.";
        }
        else if (Envirement.Instance.languege == "span")
        {
            tutorial.label_text.text = "Pasa al Almacén de unidades.";
        }
        else if (Envirement.Instance.languege == "rus")
        {
            tutorial.label_text.text = "Перейти к вкладке \"Магазин предметов\".";
        }
        else
        {
            tutorial.label_text.text = "Move to Item Store.";
        }
        tutorial.SetEvent(gameObject, "TutorialStep5");
    }

    /// <summary>
    /// Switches from the first text box to the second, so this step and step 6 write to
    /// label_text2.
    /// </summary>
    public void TutorialStep5()
    {
        tutorial.arrowItemStore.SetActive(false);
        tutorial.arrowItemSlot1.SetActive(true);
        tutorial.textbox.SetActive(false);
        tutorial.textbox2.SetActive(true);
        if (Envirement.Instance.languege.Equals("kor"))
        {
            tutorial.label_text2.text = "선택한 아이템을 착용합니다.";
        }
        else if (Envirement.Instance.languege.Equals("jap"))
        {
            tutorial.label_text2.text = "選択したアイテムを着用します。";
        }
        else if (Envirement.Instance.languege.Equals("chisimp"))
        {
            tutorial.label_text2.text = "使用选择的道具。";
        }
        else if (Envirement.Instance.languege.Equals("chitrad"))
        {
            tutorial.label_text2.text = "使用選擇的道具。";
        }
        else if (Envirement.Instance.languege == "frn")
        {
            tutorial.label_text2.text = "Équipez l'élément sélectionné.";
        }
        else if (Envirement.Instance.languege == "ger")
        {
            tutorial.label_text2.text = "Mit ausgewählten Gegenständen ausrüsten.";
        }
        else if (Envirement.Instance.languege == "ital")
        {
            tutorial.label_text2.text = "Equipaggia l’articolo selezionato.";
        }
        else if (Envirement.Instance.languege == "por")
        {
            tutorial.label_text2.text = "Equipe o item selecionado.";
        }
        else if (Envirement.Instance.languege == "span")
        {
            tutorial.label_text2.text = "Equipa la unidad seleccionada.";
        }
        else if (Envirement.Instance.languege == "rus")
        {
            tutorial.label_text2.text = "Надеть выбранный предмет.";
        }
        else
        {
            tutorial.label_text2.text = "Equip selected item.";
        }
        tutorial.SetEvent(gameObject, "TutorialStep6");
    }

    public void TutorialStep6()
    {
        tutorial.arrowItemSlot1.SetActive(false);
        tutorial.arrowItemSlot2.SetActive(true);
        if (Envirement.Instance.languege.Equals("kor"))
        {
            tutorial.label_text2.text = "선택한 아이템을 해제합니다.";
        }
        else if (Envirement.Instance.languege.Equals("jap"))
        {
            tutorial.label_text2.text = "選択したアイテムを解除します。";
        }
        else if (Envirement.Instance.languege.Equals("chisimp"))
        {
            tutorial.label_text2.text = "解除选择的道具。";
        }
        else if (Envirement.Instance.languege.Equals("chitrad"))
        {
            tutorial.label_text2.text = "解除選擇的道具。";
        }
        else if (Envirement.Instance.languege == "frn")
        {
            tutorial.label_text2.text = "Supprimer l'élément sélectionné.";
        }
        else if (Envirement.Instance.languege == "ger")
        {
            tutorial.label_text2.text = "Ausgewählte Gegenstände beseitigen.";
        }
        else if (Envirement.Instance.languege == "ital")
        {
            tutorial.label_text2.text = "Rimuovi l’articolo selezionato.";
        }
        else if (Envirement.Instance.languege == "por")
        {
            tutorial.label_text2.text = "Remova o item selecionado.";
        }
        else if (Envirement.Instance.languege == "span")
        {
            tutorial.label_text2.text = "Elimina la unidad seleccionada.";
        }
        else if (Envirement.Instance.languege == "rus")
        {
            tutorial.label_text2.text = "Снять выбранный предмет.";
        }
        else
        {
            tutorial.label_text2.text = "Remove selected item.";
        }
        tutorial.SetEvent(gameObject, "TutorialStep7");
    }

    /// <summary>
    /// Hiding the tutorial ends the chain and lets Escape close the screen again.
    /// </summary>
    public void TutorialStep7()
    {
        tutorial.gameObject.SetActive(false);
    }
}
