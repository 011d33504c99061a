/*
 * Sets up one stage selection button as locked, unclear or cleared, with star icons for a cleared
 * stage taken from the selected area's stage data. Clicking it stores the chosen stage in that
 * area, moves the menu's play character above the button and opens the stage info popup through
 * MainMenuController.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageButton : MonoBehaviour
{
    /// <summary>
    /// Stage number is 1-based; stage data is read at number - 1.
    /// </summary>
    int number;
    int state;//0:lock 1:no-clear 2:clear

    [SerializeField]
    private GameObject _lock;
    [SerializeField]
    private GameObject _clear;
    [SerializeField]
    private GameObject _no;
    [SerializeField]
    private GameObject _star_bg;
    [SerializeField]
    private GameObject[] _star;

    MainMenuController _core;
    void Start()
    {

    }

    public void Init(int _s, int _n = 0)
    {
        _core = GameObject.FindGameObjectWithTag("HUDController").GetComponent<MainMenuController>();

        // Passing _n of 0 or less keeps the number set by an earlier call.
        if (_n > 0)
            number = _n;


        state = _s;


        gameObject.name = string.Format("stage_btn_{0}", number);
        _no.GetComponent<UILabel>().text = number.ToString();
        if (state == 0)//LOCK
        {
            _lock.SetActive(true);
            _clear.SetActive(false);
            _no.SetActive(false);
            _star_bg.SetActive(false);

            // Disabling UIButton stops a locked stage from being clicked.
            GetComponent<UIButton>().enabled = false;
        }
        else if (state == 1)//NO-CLEAR
        {
            _lock.SetActive(false);
            _clear.SetActive(false);
            _no.SetActive(true);
            _no.GetComponent<UILabel>().fontSize = 30;
            _no.GetComponent<UILabel>().color = new Color(255/255f,255 / 255f,255 / 255f);
            _star_bg.SetActive(true);
            for (int i = 0; i < _star.Length;i++)
            {
                _star[i].SetActive(false);
            }
            GetComponent<UIButton>().enabled = true;
        }
        else if (state == 2)//CLEAR
        {
            _lock.SetActive(false);
            _clear.SetActive(true);
            _no.SetActive(true);
            _no.GetComponent<UILabel>().fontSize = 36;
            _no.GetComponent<UILabel>().color = new Color(62/255f, 102/255f, 19/255f);
            _star_bg.SetActive(true);
            // Lights the first starCount stars of this stage; starCount must not exceed the _star
            // array length.
            for (int i = 0; i < Envirement.Instance.GetArea(Envirement.Instance.selectArea).stages[number - 1].starCount; i++)
            {
                _star[i].SetActive(true);
            }
            GetComponent<UIButton>().enabled = true;
        }
    }

    public void IsSelect()
    {
        // Clicks are ignored while the menu reports a play in progress.
        if (_core.isPlay)
            return;

        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
        // Stored as a 0-based index, e.g. button number 3 selects stage 2.
        Envirement.Instance.GetArea(Envirement.Instance.selectArea).selectStage = number - 1;
        // The character is placed 90 units above the button's local position.
        _core.playCharacter.Init(transform.localPosition + Vector3.up * 90);

        _core.OpenStageInfo();
    }
}
