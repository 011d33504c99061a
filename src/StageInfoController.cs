/*
 * Stage info popup that shows a StageInfo's number, stars, score and flower goal, plus the
 * player's equipped item slots from playerInfo.itemslot. It pushes the STAGEINFO focus on Start;
 * Close pops it, and CloseNoSound destroys the popup without popping, which StageStart uses once
 * MainMenuController.PlayGame returns true. Update refreshes the item slots every frame, so slot
 * changes made from the MyBalloon screen show up without another Init call.
 */
using UnityEngine;

public class StageInfoController : MonoBehaviour
{
    [SerializeField]
    NGUISpriteNumber stageNum;
    [SerializeField]
    GameObject[] stars;

    [SerializeField]
    GameObject[] addItemBtns;
    [SerializeField]
    UISprite[] itemIcons;

    [SerializeField]
    UILabel label_score;
    [SerializeField]
    UILabel label_goal;

    MainMenuController core;
    void Start()
    {
        Envirement.Instance.PushFocus(Envirement.Focus.STAGEINFO);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && Envirement.Instance.isFocus == Envirement.Focus.STAGEINFO)
            Close();

        ItemSlotInit();
    }

    

    public void Init(StageInfo _info)
    {
        stageNum.SetNumber(_info.stageNum.ToString());
        // Hides every star first so that a popup reused for another stage leaves no stars lit from
        // before, then shows the first starCount stars; starCount must not exceed the stars array
        // length.
        for (int i=0;i < stars.Length;i++)
        {
            stars[i].SetActive(false);
        }
        for (int i=0; i < _info.starCount;i++)
        {
            stars[i].SetActive(true);
        }

        // The "0" format prints the score with no decimal places.
        label_score.text = _info.score.ToString("0");
        label_goal.text = string.Format("x {0}", _info.flowerCount);

        ItemSlotInit();
    }

    /// <summary>
    /// Maps item ids 0 to 5 to their icon sprites; any other value shows the add button instead of
    /// an icon. itemslot must have at least as many entries as addItemBtns.
    /// </summary>
    public void ItemSlotInit()
    {
        for (int i = 0; i < addItemBtns.Length; i++)
        {
            if (Envirement.Instance.playerInfo.itemslot[i] == 0)
            {
                itemIcons[i].gameObject.SetActive(true);
                itemIcons[i].spriteName = "icon_aircharger";
                // MakePixelPerfect sizes the sprite to its native size, and the scale of 0.2 is
                // applied after that.
                itemIcons[i].MakePixelPerfect();
                itemIcons[i].transform.localScale = Vector3.one * 0.2f;
                addItemBtns[i].SetActive(false);
            }
            else if (Envirement.Instance.playerInfo.itemslot[i] == 1)
            {
                itemIcons[i].gameObject.SetActive(true);
                itemIcons[i].spriteName = "icon_booster";
                itemIcons[i].MakePixelPerfect();
                itemIcons[i].transform.localScale = Vector3.one * 0.2f;
                addItemBtns[i].SetActive(false);
            }
            else if (Envirement.Instance.playerInfo.itemslot[i] == 2)
            {
                itemIcons[i].gameObject.SetActive(true);
                itemIcons[i].spriteName = "icon_shield";
                itemIcons[i].MakePixelPerfect();
                itemIcons[i].transform.localScale = Vector3.one * 0.2f;
                addItemBtns[i].SetActive(false);
            }
            else if (Envirement.Instance.playerInfo.itemslot[i] == 3)
            {
                itemIcons[i].gameObject.SetActive(true);
                itemIcons[i].spriteName = "icon_timestopper";
                itemIcons[i].MakePixelPerfect();
                itemIcons[i].transform.localScale = Vector3.one * 0.2f;
                addItemBtns[i].SetActive(false);
            }
            else if (Envirement.Instance.playerInfo.itemslot[i] == 4)
            {
                itemIcons[i].gameObject.SetActive(true);
                itemIcons[i].spriteName = "icon_compass";
                itemIcons[i].MakePixelPerfect();
                itemIcons[i].transform.localScale = Vector3.one * 0.2f;
                addItemBtns[i].SetActive(false);
            }
            else if (Envirement.Instance.playerInfo.itemslot[i] == 5)
            {
                itemIcons[i].gameObject.SetActive(true);
                itemIcons[i].spriteName = "icon_magnetic";
                itemIcons[i].MakePixelPerfect();
                itemIcons[i].transform.localScale = Vector3.one * 0.2f;
                addItemBtns[i].SetActive(false);
            }
            else
            {
                addItemBtns[i].SetActive(true);
                itemIcons[i].gameObject.SetActive(false);
            }
        }
    }

    public void StageStart()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);

        // Closes only when PlayGame reports success; otherwise the popup stays open.
        if (GameObject.FindGameObjectWithTag("HUDController").GetComponent<MainMenuController>().PlayGame())
        {
            CloseNoSound();
        }
    }
    public void ItemSetting()
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);

        GameObject.FindGameObjectWithTag("HUDController").GetComponent<MainMenuController>().MyBalloon();

    }
    /// <summary>
    /// Leaves the focus stack unchanged, unlike Close.
    /// </summary>
    public void CloseNoSound()
    {
        
        Destroy(gameObject);
    }
    public void Close()
    {
        Envirement.Instance.PopFocus();

        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);

        Destroy(gameObject);
    }
}
