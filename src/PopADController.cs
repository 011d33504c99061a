/*
 * Runs a dismissible promotional popup. Start pushes the POPUP focus with the don't-show flag off,
 * and the Go handlers open a WorldMenuController page found on the HUDController-tagged object.
 * Close pops the focus, plays the cancel sound, clears the Envirement popup flag matching type
 * when the check was ticked, then destroys the popup.
 */
using UnityEngine;

public class PopADController : MonoBehaviour
{
	/// <summary>
	/// Selects which Envirement flag Close clears.
	/// </summary>
	public enum Type
	{
		TYPE_AD1,
		TYPE_TICKET,
		TYPE_EVENT
	}

	public Type type;
	[SerializeField]
	GameObject check;
	bool isDontshow;

	// Use this for initialization
	void Start ()
	{
		Envirement.Instance.PushFocus (Envirement.Focus.POPUP);
		isDontshow = false;
		check.SetActive (isDontshow);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape closes this popup without checking the current focus.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Close ();
		}
	}

	public void GoDutyFree(){
		GameObject hud = GameObject.FindGameObjectWithTag ("HUDController");
		// Navigation happens only when the HUD object has a WorldMenuController; Close runs either
		// way.
		if (hud.GetComponent<WorldMenuController> () != null) {
			hud.GetComponent<WorldMenuController> ().DutyFree2 (DutyFreeController.Page.MAIN);
		}
		Close ();
	}

	public void GoDutyFreeTicket(){
		GameObject hud = GameObject.FindGameObjectWithTag ("HUDController");
		if (hud.GetComponent<WorldMenuController> () != null) {
			hud.GetComponent<WorldMenuController> ().DutyFree2 (DutyFreeController.Page.TICKET);
		}
		Close ();
	}

	public void GoEventPage(){
		GameObject hud = GameObject.FindGameObjectWithTag ("HUDController");
		if (hud.GetComponent<WorldMenuController> () != null) {
			hud.GetComponent<WorldMenuController> ().SelectArea (6, true);
			hud.GetComponent<WorldMenuController> ().OpenHappyGame ();
		}
		Close ();
	}

    public void Close()
    {
        Envirement.Instance.PopFocus();

        //SFX
		GameObject.FindGameObjectWithTag ("SFX").GetComponent<SFXController> ().PlayOneShot (SFXController.SFXTYPE.CLICK_CANCEL, true);

		// Flags are cleared only when the check is ticked; an unticked close leaves them
		// unchanged.
		if (isDontshow) {
			if (type == Type.TYPE_AD1) {
				Envirement.Instance.isPopupAd1 = false;
			}else if (type == Type.TYPE_TICKET){
				Envirement.Instance.isPopupTicket = false;
			}else if(type == Type.TYPE_EVENT){
				Envirement.Instance.isEventPopup = false;
			}
		}

		Destroy (gameObject);
    }

	/// <summary>
	/// Both this method and DontShow flip the same flag and mirror it on the check object.
	/// </summary>
	public void DontShowToday(){
		isDontshow = !isDontshow;
		check.SetActive (isDontshow);
	}

	public void DontShow(){
		isDontshow = !isDontshow;
		check.SetActive (isDontshow);
	}

}
