/*
 * A pair of linked portals. When the balloon touches an open portal's TriggerCheck, it is moved to
 * the other portal's point, and both portals then go idle for two seconds. Update also crossfades
 * each portal's two glow sprites every frame. Each portal's open flag, which other code can change
 * through the getters and setters, decides whether that portal can send the balloon and whether
 * its glows and arrow are shown. TimeStop only records the flag, which Update does not read.
 */
using UnityEngine;

public class WarpObject : ObjectController
{
    [SerializeField]
    private Transform point1;

    [SerializeField]
    private Transform point2;

    [SerializeField]
    private TriggerCheck warp1;

    [SerializeField]
    private TriggerCheck warp2;

    [SerializeField]
    private SpriteRenderer[] glow1;

    [SerializeField]
    private SpriteRenderer[] glow2;

    [SerializeField]
    private GameObject arrow1;

    [SerializeField]
    private GameObject arrow2;

    /// <summary>
    /// A closed portal cannot send but can still receive: warp2 moves the balloon to point1
    /// whatever isWarp1Open is.
    /// </summary>
    [SerializeField]
    private bool isWarp1Open = true;

    [SerializeField]
    private bool isWarp2Open = true;

    private float timer;

    private float alphaValue;

    /// <summary>
    /// True when the portals are ready to send; false during the two-second cooldown after a warp.
    /// </summary>
    private bool isWarp = true;

    public bool GetIsWarp1Open()
    {
        return isWarp1Open;
    }

    public void SetIsWarp1Open(bool b)
    {
        isWarp1Open = b;
    }

    public bool GetIsWarp2Open()
    {
        return isWarp2Open;
    }

    public void SetIsWarp2Open(bool b)
    {
        isWarp2Open = b;
    }

    public override void Init()
    {
        objectName = "Warp";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        isWarp = true;
        // Closed portals start with their glows and arrow hidden.
        if (!isWarp1Open)
        {
            for (int i = 0; i < glow1.Length; i++)
            {
                glow1[i].gameObject.SetActive(false);
            }
            arrow1.SetActive(false);
        }
        if (!isWarp2Open)
        {
            for (int j = 0; j < glow2.Length; j++)
            {
                glow2[j].gameObject.SetActive(false);
            }
            arrow2.SetActive(false);
        }
    }

    private void Update()
    {
        alphaValue += Time.deltaTime * 4f;
        // The angle is 90·alphaValue degrees converted to radians, or 360 degrees per second. The
        // squares of the two alphas sum to 1, so the glows trade brightness, each pulsing twice a
        // second.
        float a = Mathf.Abs(Mathf.Sin(90f * alphaValue * 0.017453292f));
        float a2 = Mathf.Abs(Mathf.Cos(90f * alphaValue * 0.017453292f));
        // Indexes 0 and 1 are used directly, so each glow array needs at least two entries.
        glow1[0].color = new Color(1f, 1f, 1f, a);
        glow1[1].color = new Color(1f, 1f, 1f, a2);
        glow2[0].color = new Color(1f, 1f, 1f, a);
        glow2[1].color = new Color(1f, 1f, 1f, a2);
        if (!isWarp)
        {
            timer += Time.deltaTime;
            // After 2 s the portals reopen, and each open portal shows its glows and arrow again.
            if (timer > 2f)
            {
                timer = 0f;
                isWarp = true;
                if (isWarp1Open)
                {
                    for (int i = 0; i < glow1.Length; i++)
                    {
                        glow1[i].gameObject.SetActive(true);
                    }
                    arrow1.SetActive(true);
                }
                if (isWarp2Open)
                {
                    for (int j = 0; j < glow2.Length; j++)
                    {
                        glow2[j].gameObject.SetActive(true);
                    }
                    arrow2.SetActive(true);
                }
            }
        }
        else if (isWarp1Open && warp1.isTrigger)
        {
            // Portal 1 sends to point2. Because it is checked first, portal 1 wins when both
            // triggers are set in the same frame.
            gamecore.BalloonMove(point2.gameObject.transform.position);
            isWarp = false;
            // Any portal closed at this moment has its glows and arrow hidden for the cooldown.
            if (!isWarp1Open)
            {
                for (int k = 0; k < glow1.Length; k++)
                {
                    glow1[k].gameObject.SetActive(false);
                }
                arrow1.SetActive(false);
            }
            if (!isWarp2Open)
            {
                for (int l = 0; l < glow2.Length; l++)
                {
                    glow2[l].gameObject.SetActive(false);
                }
                arrow2.SetActive(false);
            }
        }
        else if (isWarp2Open && warp2.isTrigger)
        {
            // Portal 2 sends to point1, with the same hiding of closed portals.
            gamecore.BalloonMove(point1.gameObject.transform.position);
            isWarp = false;
            if (!isWarp1Open)
            {
                for (int m = 0; m < glow1.Length; m++)
                {
                    glow1[m].gameObject.SetActive(false);
                }
                arrow1.SetActive(false);
            }
            if (!isWarp2Open)
            {
                for (int n = 0; n < glow2.Length; n++)
                {
                    glow2[n].gameObject.SetActive(false);
                }
                arrow2.SetActive(false);
            }
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
    }
}
