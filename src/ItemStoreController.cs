/*
 * Runs a paged item store screen. Start claims the ITEM_STORE input focus and, on the player's
 * first visit only, shows a tutorial in the current language. Each frame, Update closes the store
 * on Escape and shows or hides the prev/next buttons to match the current page. GoNext and GoPrev
 * play a click and move through SetPage, which clamps the index and activates one page object.
 * Close releases the focus that Start claimed and destroys the store.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Holoville.HOTween;

public class ItemStoreController : MonoBehaviour
{
    public int page;

    [SerializeField]
    private GemInfo geminfo;
    [SerializeField]
    private HeartInfo heartinfo;

    [SerializeField]
    private GameObject btn_prev;
    [SerializeField]
    private GameObject btn_next;

    public GameObject[] itemPages;
    public StoreItem[] item_list;
    public int maxPage = 3;

    [SerializeField]
    private GameObject exitButton;

    [SerializeField]
    private GameObject tutorial;

    
    void Start()
    {
        // Claims input focus; Update only reacts to Escape while this focus is current, and Close
        // pops it, so each store opening must end in exactly one Close.
        Envirement.Instance.PushFocus(Envirement.Focus.ITEM_STORE);

        geminfo.Init();
        heartinfo.Init();
        // Only resets the index; SetPage is not called here, so the page objects keep the active
        // state they had in the scene.
        page = 0;


        // The flag is set to 1 before the tutorial is shown, so the tutorial appears only on the
        // first store visit.
        if(Envirement.Instance.playerInfo.TutorialItemStore == 0)
        {
            Envirement.Instance.playerInfo.TutorialItemStore = 1;
            
            // Picks the tutorial text by language code; any code not matched below falls through
            // to the final default text.
            if(Envirement.Instance.languege.Equals("kor"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "보유하신 젬으로 아이템을 구매할 수 있습니다.\n할인이 적용된 ‘묶음 상품’도 있습니다.\n구입한 아이템은 ‘마이벌룬’에서 확인할 수 있습니다. ";
            }
            else if(Envirement.Instance.languege.Equals("jap"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "保有したジャムでアイテムを購入できます。割引が適用された‘セット商品’もあります。購入したアイテムは ‘マイバルーン’で確認できます。";
            }
            else if(Envirement.Instance.languege.Equals("chisimp"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "您可以用您拥有的宝石来买道具。\n还有打包出售的折扣商品。购买后的道具，\n可以在“我的气球”中确认。";
            }
            else if(Envirement.Instance.languege.Equals("chitrad"))
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "您可以用您擁有的寶石來買道具。\n還有打包出售的折扣商品。購買後的道具，\n可以在“我的氣球”中確認。";
            }
            else if(Envirement.Instance.languege == "frn")
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Vous pouvez acheter l'Article avec les Joyaux que vous avez. Nous avons aussi «Paquet des Produits» avec des remises spéciales. Vous pouvez vérifier vos articles achetés dans 'Mon Ballon'.";
            }
            else if(Envirement.Instance.languege == "ger")
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Sie können einen Gegenstand mit Ihren Schmuckedelsteinen kaufen. Wir haben auch 'Paket-Produkte' mit Sonderrabatten. Gekaufte Gegenstände können Sie in 'Mein Ballon' überprüfen.";
            }
            else if(Envirement.Instance.languege == "ital")
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Puoi acquistare l'Articolo con le Gemme che hai. Abbiamo anche 'Prodotti di Pacchetto' con sconti speciali. Puoi controllare i tuoi prodotti acquistati a 'Mio Pallone'.";
            }
            else if(Envirement.Instance.languege == "por")
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Você pode comprar os itens com as Gemas que você tem. Nós também temos os \"Produtos de pacote\" com descontos especiais. Você pode verificar os itens comprados em 'Meu balão \".";
            }
            else if(Envirement.Instance.languege == "span")
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Puedes comprar la Unidad con las Gemas que tienes.  También tenemos los \"Productos de Paquete'' con descuentos especiales. Puedes verificar tus unidades compradas en \"Mi Globo\".";
            }
            else if(Envirement.Instance.languege == "rus")
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "Вы можете приобрести предмет с помощью имеющихся у вас самоцветов. У нас также есть \"упакованная продукция\" со специальными скидками. Приобретенные предметы вы можете посмотреть во вкладке \"Мой воздушный шар\".";
            }
            else
            {
                tutorial.GetComponent<TutorialTextEditer>().label_text.text = "You may purchase Item with the Gems you have. We also have 'Package Products' with special discounts. You may check your purchased items in 'My Balloon'.";
            }

            // While this object is active, Update ignores Escape.
            tutorial.SetActive(true);
        }
    }

    void Update()
    {
        // Escape is ignored while the tutorial is open or another screen holds focus, so one key
        // press cannot close both.
        if(Input.GetKeyDown(KeyCode.Escape)
            && Envirement.Instance.isFocus == Envirement.Focus.ITEM_STORE
            && !tutorial.activeSelf)
        {
            Close();
        }
        
        // Each button is toggled only when its state differs from the page, so SetActive is not
        // called every frame; for example, with maxPage 3 and page 2, prev shows and next hides.
        if(page == 0 && btn_prev.activeSelf)
        {
            btn_prev.SetActive(false);
        }
        else if(page != 0 && !btn_prev.activeSelf)
        {
            btn_prev.SetActive(true);
        }

        if(page == maxPage - 1 && btn_next.activeSelf)
        {
            btn_next.SetActive(false);
        }
        else if(page != (maxPage - 1) && !btn_next.activeSelf)
        {
            btn_next.SetActive(true);
        }
    }

    public void SetPage(int p)
    {
        // An out-of-range request snaps to the nearest end; with maxPage 3, a request for 3 gives
        // page 2 and -1 gives page 0.
        page = Mathf.Clamp(p, 0, maxPage - 1);

        // Deactivates every page object except the one at the clamped index.
        for(int i = 0; i < itemPages.Length; ++i)
        {
            if(i != page)
                itemPages[i].SetActive(false);
            else
                itemPages[i].SetActive(true);
        }
    }

    public void SetExitButton(bool b)
    {
        exitButton.SetActive(b);
    }

    public void GoNext()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
        // At the last page the clamp keeps the index the same, so the click sound plays without
        // moving.
        SetPage(page + 1);
    }

    public void GoPrev()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
        SetPage(page - 1);
    }

    public void Close()
    {
        // Pops focus before the object is destroyed, which balances the push in Start.
        Envirement.Instance.PopFocus();
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL, true, 0f);
        Destroy(this.gameObject);
    }
}
