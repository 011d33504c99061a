/*
 * Shows an exit confirmation that pushes the EXIT focus on start. Confirming plays a click and
 * quits the application; cancelling, by button or Escape, pops the focus, plays the cancel sound
 * and destroys the dialog.
 */
using UnityEngine;

public class ExitController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Envirement.Instance.PushFocus(Envirement.Focus.EXIT);
    }

    // Update is called once per frame
    void Update()
    {
        // Escape cancels only while EXIT is the current focus, so it does nothing while another
        // focus value is current.
        if (Input.GetKeyDown(KeyCode.Escape) && Envirement.Instance.isFocus == Envirement.Focus.EXIT)
        {
            ExitCancel();
        }
    }

    public void ExitStart()
    {
        SFXController sFXController = GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>();
        sFXController.PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true);

		Application.Quit ();
    }

    public void ExitCancel()
    {
        Envirement.Instance.PopFocus();

        //SFX
        SFXController sFXController = GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>();
        sFXController.PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL, true);

        Destroy(gameObject);
    }
}
