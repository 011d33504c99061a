/*
 * One entry in the costume list. It shows an avatar's sprite, name, ability icons, a free marker
 * and a bought toggle. The two static fields hold selections shared by every entry:
 * checkCostumeItem is the entry whose cursor is shown and whose avatar is previewed through
 * CostumeController.SetBalloon, and selectCostumeItem is the entry with the highlighted
 * background. Init must run first, because it stores the controller that SetCheck uses and fills
 * both statics when this entry's avatar is the one currently selected.
 */
using UnityEngine;

public class CostumeItem : MonoBehaviour
{
    public static CostumeItem checkCostumeItem;
    public static CostumeItem selectCostumeItem;

    [SerializeField] UILabel balloonName;
    [SerializeField] System.Collections.Generic.List<UISprite> ability = new System.Collections.Generic.List<UISprite>();
    [SerializeField] UnityEngine.GameObject freeIcon;
    [SerializeField] UIToggle buyToggle;
    [SerializeField] UnityEngine.GameObject selectbg;
    [SerializeField] UnityEngine.GameObject cursor;
    [SerializeField] UISprite cursor_ani;
    /// <summary>
    /// Seconds gathered toward the next cursor frame. The frame changes every 0.33 s, and any
    /// leftover time carries into the next frame.
    /// </summary>
    float timer;
    int aniIndex;

    CostumeController costume;
    public Avatar avatar;
    public UISprite char_sprite;

    void Update()
    {
        // The animation only advances while the cursor is visible, so a hidden cursor keeps its
        // frame and leftover time until it is shown again.
        if (cursor.activeSelf)
        {
            timer += Time.deltaTime;
            if (timer > 0.33f)
            {
                timer -= 0.33f;
                aniIndex++;
                // Cycles the frame through 0, 1, 2, 0. For example, a timer at 0.35 with aniIndex
                // 2 becomes 0.02 with aniIndex 0.
                aniIndex %= 3;

                if (aniIndex == 0)
                {
                    cursor_ani.spriteName = "costume_select_ani0";
                }
                else if (aniIndex == 1)
                {
                    cursor_ani.spriteName = "costume_select_ani1";
                }
                else
                {
                    // The third frame shows the "none" sprite, so the cursor flickers off for one
                    // step of each cycle.
                    cursor_ani.spriteName = "none";
                }
            }
        }
    }

    /// <summary>
    /// Fills the entry from the avatar. The ability sprites are all hidden first, then one is shown
    /// per avatar ability, so the avatar must not have more abilities than this entry has sprites.
    /// </summary>
    public void Init(CostumeController _cc, Avatar _a)
    {
        char_sprite.spriteName = _a.spriteName;
        char_sprite.MakePixelPerfect();
        costume = _cc;
        avatar = _a;
        balloonName.text = avatar.name;
        for (int i = 0; i < ability.Count; i++)
        {
            ability[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < avatar.ability.Count; i++)
        {
            ability[i].gameObject.SetActive(true);
            ability[i].spriteName = avatar.ability[i].GetSpriteName();
        }
        if (avatar.isDefault)
        {
            freeIcon.SetActive(true);
        }
        else
        {
            freeIcon.SetActive(false);
        }
        // When this entry's avatar is the current selection, it becomes both the checked and the
        // selected entry, and the controller previews it at once.
        if (Envirement.Instance.GetSelectAvatar().Equals(avatar))
        {
            selectbg.SetActive(true);
            cursor.SetActive(true);
            selectCostumeItem = this;
            checkCostumeItem = this;
            costume.SetBalloon(avatar);
        }
        else
        {
            selectbg.SetActive(false);
            cursor.SetActive(false);
        }
        if (avatar.isBuy)
        {
            buyToggle.Set(true);
        }
        else
        {
            buyToggle.Set(false);
        }
    }

    /// <summary>
    /// Called with true, this hides the previous checked entry's cursor through a nested
    /// SetCheck(false) and then takes over. The nested call leaves the static alone because that
    /// entry is still the current one. Each call plays the click sound, so a switch plays it twice.
    /// </summary>
    public void SetCheck(bool b)
    {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
        if (checkCostumeItem != this)
        {
            if (b)
            {
                checkCostumeItem.SetCheck(false);
            }
        }

        cursor.SetActive(b);

        if (b)
        {
            checkCostumeItem = this;
            costume.SetBalloon(avatar);
        }
    }

    /// <summary>
    /// Works like SetCheck for the background highlight. It plays no sound and does not preview
    /// anything.
    /// </summary>
    public void SetSelect(bool b)
    {
        if (selectCostumeItem != this)
        {
            if (b)
            {
                selectCostumeItem.SetSelect(false);
            }
        }

        selectbg.SetActive(b);
        if (b)
        {
            selectCostumeItem = this;
        }
    }

    public bool trueValue = true;
}
