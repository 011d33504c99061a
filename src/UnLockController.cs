/*
 * Shows a popup for unlocking the currently selected area. Start takes the UNLOCK focus. Init
 * destroys the popup at once if the area is already open; otherwise it sets the area title sprite
 * and ticket count. UnLock opens the area in Envirement and on the world menu, then calls Close.
 * Close pops the focus and, if the area is now open, goes to the main menu and checks the world
 * achievement before destroying the popup.
 */
using UnityEngine;

public class UnLockController : MonoBehaviour {
    [SerializeField] private UISprite title;
    [SerializeField] private UISprite icon;
    [SerializeField] private UILabel ticketCount;
    [SerializeField] private UIButton btn;

    // Use this for initialization
    void Start () {
        Envirement.Instance.PushFocus(Envirement.Focus.UNLOCK);
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (Envirement.Instance.isFocus == Envirement.Focus.UNLOCK) {
                Close();
            }
        }
    }

    public void Init()
    {
        if (Envirement.Instance.GetArea(Envirement.Instance.selectArea).isOpen){
            // 언락아님
            Destroy(this.gameObject);
            return;
        }

        // lang is fixed, so every title uses its "_eng" sprite. Areas 0 to 4 each map to one name;
        // any other index leaves the title sprite unchanged.
        string lang = "eng";

        if (Envirement.Instance.selectArea == 0) {
            title.spriteName = string.Format("text_drydry_{0}", lang);
        }
        else if (Envirement.Instance.selectArea == 1) {
            title.spriteName = string.Format("text_jungle_{0}", lang);
        }
        else if (Envirement.Instance.selectArea == 2) {
            title.spriteName = string.Format("text_frozen_{0}", lang);
        }
        else if (Envirement.Instance.selectArea == 3) {
            title.spriteName = string.Format("text_crowded_{0}", lang);
        }
        else if (Envirement.Instance.selectArea == 4) {
            title.spriteName = string.Format("text_floating_{0}", lang);
        }

        title.MakePixelPerfect();
        // MakePixelPerfect resizes the sprite to its native size, then this scales it to 0.55 of
        // that.
        title.transform.localScale = Vector3.one * 0.55f;


        ticketCount.text = string.Format("x{0}", Envirement.Instance.GetTicket());
    }

    public void UnLock() {
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);

        // After the area is open, another press only plays the click sound.
        if (Envirement.Instance.GetArea(Envirement.Instance.selectArea).isOpen){
            // 언락아님
            return;
        }

        // 언락조건
        icon.spriteName = "icon_unlock";
        icon.MakePixelPerfect();

        Envirement.Instance.OpenArea(Envirement.Instance.selectArea);
        GameObject.FindGameObjectWithTag("HUDController").GetComponent<WorldMenuController>().OpenArea(Envirement.Instance.selectArea);
        ticketCount.text = string.Format("x{0}", Envirement.Instance.GetTicket());

        Close();
    }

    // ==================================================
    public void Close() {
        Envirement.Instance.PopFocus();
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL);

        // Closing without unlocking skips the menu change; closing right after UnLock goes to the
        // main menu.
        if (Envirement.Instance.GetArea(Envirement.Instance.selectArea).isOpen){
            // 언락아님
            GameObject.FindGameObjectWithTag("HUDController").GetComponent<WorldMenuController>().GotoMainMenu();

            // 세계 정복 업적 확인
            SocialController.Instance.SetAchivWorld();
        }

        Destroy(this.gameObject);
    }
}
