/*
 * Spawns a sun by day, or by night a full or new moon at even odds, as a child of this object, and
 * pauses or resumes whichever tweens that child carries.
 */
using UnityEngine;

public class SunMoonObject : ObjectController
{
    [SerializeField]
    GameObject sun;
    [SerializeField]
    GameObject newmoon;
    [SerializeField]
    GameObject fullmoon;

    GameObject mainObject;

    public override void Init()
    {
        isDamage = false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        // Destroying the previous body lets Init be called again without leaving two in place.
        if (mainObject != null)
            Destroy(mainObject);

        if (gamecore.hud.isDay)
        {
            mainObject = Instantiate(sun);
            objectName = "Sun";
        }
        else
        {
            objectName = "Moon";

            // Random.Range with int arguments excludes 2, so this is a 50/50 pick between 0 and 1.
            if(Random.Range(0, 2) == 0)
            {
                mainObject = Instantiate(fullmoon);
            }
            else
            {
                mainObject = Instantiate(newmoon);
            }
        }

        mainObject.transform.parent = transform;
        mainObject.transform.localScale = Vector3.one;
        mainObject.transform.localPosition = Vector3.zero;
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if(b)
        {
            // Each tween type is optional on the spawned body, so each is checked before use;
            // resuming calls PlayForward rather than re-enabling.
            if (mainObject.GetComponent<TweenRotation>() != null)
                mainObject.GetComponent<TweenRotation>().enabled = false;
            if (mainObject.GetComponent<TweenScale>() != null)
                mainObject.GetComponent<TweenScale>().enabled = false;
            if (mainObject.GetComponent<TweenPosition>() != null)
                mainObject.GetComponent<TweenPosition>().enabled = false;
        }
        else
        {
            if (mainObject.GetComponent<TweenRotation>() != null)
                mainObject.GetComponent<TweenRotation>().PlayForward();
            if (mainObject.GetComponent<TweenScale>() != null)
                mainObject.GetComponent<TweenScale>().PlayForward();
            if (mainObject.GetComponent<TweenPosition>() != null)
                mainObject.GetComponent<TweenPosition>().PlayForward();
        }
    }
}
