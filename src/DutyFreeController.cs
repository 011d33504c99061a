using UnityEngine;

// Duty-free shop: packages (MAIN), the free-pass ticket (TICKET) and character packages (COSTUME, in pages).
// Its goods are the StoreItem components under its pages.
public class DutyFreeController : MonoBehaviour
{
    public enum Page
    {
        MAIN,
        TICKET,
        COSTUME,
    }

    [SerializeField]
    private GemInfo geminfo;
    [SerializeField]
    private HeartInfo heartinfo;
    [SerializeField]
    private MileageInfo mileageinfo;

    // one page object per Page value, in enum order
    public GameObject[] pages;
    // pages of the COSTUME page
    public GameObject[] costumePages;

    // popups of the goods open here
    [SerializeField]
    private GameObject popup_parent;
    [SerializeField]
    private TutorialTextEditer tutorial;

    public Page page;
    public int costumePage;

    // screens that opened the shop; refreshed when it closes
    [System.NonSerialized]
    public CostumeController costume;
    [System.NonSerialized]
    public PassportController passport;

    public void Init(Page p, int _costumePage)
    {
        geminfo.Init();
        heartinfo.Init();
        mileageinfo.Init();

        // the goods open their popups above the shop
        foreach (StoreItem item in GetComponentsInChildren<StoreItem>(true))
        {
            item.popup = popup_parent;
        }

        SetPage(p);
        SetCostumePage(_costumePage);

        if (Envirement.Instance.playerInfo.TutorialDutyFree == 0)
        {
            Envirement.Instance.playerInfo.TutorialDutyFree = 1;
            if (Envirement.Instance.languege == "kor")
                tutorial.label_text.text = "면세점에서는 할인된 '패키지 상품'과\n'프리 패스 티켓', 캐릭터를 구매할 수 있습니다.";
            else
                tutorial.label_text.text = "In the Duty Free shop you can buy discounted 'Packages', the 'Free Pass Ticket' and characters.";
            tutorial.gameObject.SetActive(true);
        }
    }

    public void SetPage(Page p)
    {
        page = p;
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].SetActive(i == (int)p);
        }
    }

    public void SetCostumePage(int p)
    {
        costumePage = Mathf.Clamp(p, 0, Mathf.Max(0, costumePages.Length - 1));
        for (int i = 0; i < costumePages.Length; i++)
        {
            costumePages[i].SetActive(i == costumePage);
        }
    }

    // tab buttons
    public void OpenMain()
    {
        SetPage(Page.MAIN);
    }

    public void OpenTicket()
    {
        SetPage(Page.TICKET);
    }

    public void OpenCostume()
    {
        SetPage(Page.COSTUME);
    }

    public void NextCostume()
    {
        SetCostumePage(costumePage + 1);
    }

    public void PrevCostume()
    {
        SetCostumePage(costumePage - 1);
    }

    public void Close()
    {
        GameObject sfx = GameObject.FindGameObjectWithTag("SFX");
        if (sfx != null)
            sfx.GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL, true, 0f);

        if (costume != null)
            costume.DutySetCostume();
        if (passport != null)
            passport.DutySetTicket();

        Destroy(gameObject);
    }
}
