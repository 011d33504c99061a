/*
 * Drives a popup that is filled in once through Init and then closed by one of three paths. Start
 * pushes the popup focus onto Envirement's focus stack, and Close, Ok and CloseDialog each pop it,
 * play a click sound and destroy the object. Ok and CloseDialog also call back the object and
 * method name stored by SetOKEvent through SendMessage, then clear them; Close does not. In dialog
 * mode the buttons are hidden and Update closes the popup by itself after five seconds.
 */
using UnityEngine;

public class PopupController : MonoBehaviour
{
    [SerializeField]
    GameObject gemIcon;
    [SerializeField]
    GameObject gemIconBG;
    [SerializeField]
    UISprite background;
    [SerializeField]
    UILabel imagename;
    [SerializeField]
    UISprite icon;
    [SerializeField]
    UILabel cost;
    [SerializeField]
    UILabel spriteText;
    [SerializeField]
    GameObject[] buttons;

    /// <summary>
    /// Callback target and method name set by SetOKEvent; both must be set for a callback to be
    /// sent.
    /// </summary>
    GameObject eventobj;
    string eventName;
    bool isDialog;
    /// <summary>
    /// Seconds since the popup appeared, counted only in dialog mode.
    /// </summary>
    float timer;

    void Start()
    {
        Envirement.Instance.PushFocus(Envirement.Focus.POPUP);
    }

    /// <summary>
    /// Every argument is optional: an empty string leaves that part of the prefab as it is, except
    /// an empty cost, which hides the cost label and its background.
    /// </summary>
    public void Init(string _cost = "", string _bg = "", string _icon = "", string _text = "", string iname = "", string _costBG = "", bool _d = false)
    {
        isDialog = _d;
        if (isDialog == true)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].SetActive(false);
            }
        }

        // Channels are written as 0–255 over 255 to give Unity's 0–1 range; a name not listed
        // leaves the colour unchanged.
        if (_bg != string.Empty)
        {
            if (_bg.Equals("gem"))
            {
                background.color = new Color(113.0f / 255.0f, 18.0f / 255.0f, 174.0f / 255.0f);
            }
            else if (_bg.Equals("heart"))
            {
                background.color = new Color(215.0f / 255.0f, 0, 212.0f / 255.0f);
            }
            else if (_bg.Equals("stage"))
            {
                background.color = new Color(0, 114.0f / 255.0f, 188.0f / 255.0f);
            }
            else if (_bg.Equals("dutyfree"))
            {
                background.color = new Color(255.0f / 255.0f, 72.0f / 255.0f, 137.0f / 255.0f);
            }
            else if (_bg.Equals("mileage"))
            {
                background.color = new Color(215.0f / 255.0f, 138.0f / 255.0f, 0);
            }
            else if (_bg.Equals("error"))
            {
                background.color = new Color(247.0f / 255.0f, 167.0f / 255.0f, 7.0f / 255.0f);
            }
            else if(_bg.Equals("mission"))
            {
                background.color = new Color(255.0f / 255.0f, 85.0f / 255.0f, 77.0f / 255.0f);
            }
        }

        if (_icon != string.Empty)
        {
            icon.spriteName = _icon;
            // MakePixelPerfect sizes the sprite to its native pixels, so the listed large icons
            // are then shrunk to 40 percent.
            icon.MakePixelPerfect();

            if (_icon.Equals("icon_gem3") || _icon.Equals("icon_heart3") || _icon.Equals("icon_aircharger") || _icon.Equals("icon_booster") || _icon.Equals("icon_compass") ||
                _icon.Equals("icon_shield") || _icon.Equals("icon_magnetic") || _icon.Equals("icon_timestopper"))
            {
                icon.transform.localScale = Vector3.one * 0.4f;
            }
        }

        if (_cost != string.Empty)
        {
            cost.text = _cost;

            // The cost background sprite is only swapped when a cost is also given.
            if (_costBG != string.Empty)
            {
                gemIcon.GetComponent<UISprite>().spriteName = _costBG;
                gemIcon.GetComponent<UISprite>().MakePixelPerfect();
                gemIcon.transform.localScale = Vector3.one * 0.64f;
            }
        }
        else
        {
            if(cost != null)
                cost.gameObject.SetActive(false);

            if(gemIconBG != null)
                gemIconBG.SetActive(false);
        }

        if (_text != string.Empty)
        {
            spriteText.text = _text;
        }

        if (iname != string.Empty)
        {
            imagename.text = iname;
        }

        // Both labels get the same font: Kor_Font for Korean, Chi_Midium_Font for either Chinese
        // setting, and Act_Font for any other language.
        if (Envirement.Instance.languege.Equals("kor"))
        {
            imagename.bitmapFont = Resources.Load("Fonts/Kor_Font", typeof(UIFont)) as UIFont;
            spriteText.bitmapFont = Resources.Load("Fonts/Kor_Font", typeof(UIFont)) as UIFont;
        }
        else if (Envirement.Instance.languege.Equals("chitrad") || Envirement.Instance.languege.Equals("chisimp"))
        {
            imagename.bitmapFont = Resources.Load("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont;
            spriteText.bitmapFont = Resources.Load("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont;
        }
        else
        {
            imagename.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
            spriteText.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
        }
    }

    void Update()
    {
        // Escape closes the popup only while Envirement's current focus is POPUP.
        if (Input.GetKeyDown(KeyCode.Escape) && Envirement.Instance.isFocus == Envirement.Focus.POPUP)
        {
            Close();
        }

        if (isDialog)
        {
            timer += Time.deltaTime;
            // Passing five seconds ends the dialog through CloseDialog, which also fires the OK
            // callback.
            if (timer > 5)
            {
                CloseDialog();
            }
        }
    }

    public void IconPosition(Vector3 v)
    {
        icon.transform.localPosition = v;
    }

    public void SetOKEvent(GameObject obj, string n)
    {
        eventobj = obj;
        eventName = n;
    }

    public void CloseDialog()
    {
        // Only dialogs may close this way; a normal popup ignores the call and stays open.
        if (isDialog == false) return;

        Envirement.Instance.PopFocus();
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL, true, 0);
        if(eventobj != null && !string.IsNullOrEmpty(eventName))
            eventobj.SendMessage(eventName);

        // Clearing the callback keeps it from being sent twice before the deferred Destroy takes
        // effect.
        eventobj = null;
        eventName = string.Empty;

        Destroy(this.gameObject);
    }

    public void Close()
    {
        // Cancel path: unlike Ok and CloseDialog, no callback is sent.
        Envirement.Instance.PopFocus();
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL, true, 0);
        Destroy(this.gameObject);
    }

    public void Ok()
    {
        Envirement.Instance.PopFocus();
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0);
        if (eventobj != null && !string.IsNullOrEmpty(eventName))
            eventobj.SendMessage(eventName);

        eventobj = null;
        eventName = string.Empty;

        Destroy(this.gameObject);
    }
}
