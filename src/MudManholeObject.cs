/*
 * Drops mud from a manhole and oils the balloon while it is under the flow. A foreground manhole
 * hides its mud until a balloon touches it; a background one starts dropping in Init. MudDrop
 * reveals each mud object in turn with its own scale tween, then hands over to ChangeSprite, which
 * cycles the end-water sprite sets without end. Update polls the trigger objects every frame.
 * TimeStop freezes or resumes the mud and wave tweens once dropping has begun.
 */
using UnityEngine;
using System.Collections;

public class MudManholeObject : ObjectController {

    public bool isBackground;
    public TriggerCheck[] triggerObjs;
    public GameObject[] mudObjs;
    public TweenPosition[] waveObjs;

    [SerializeField] private SpriteRenderer[] end_water1;
    [SerializeField] private SpriteRenderer[] end_water2;
    [SerializeField] private SpriteRenderer[] end_water3;

    private void Update()
    {
        // Each trigger reporting contact calls OilShower, so two active triggers call it twice in
        // the same frame.
        for (int a = 0; a < triggerObjs.Length; a++)
        {
            if (triggerObjs[a].isTrigger)
            {
                gamecore.balloon.OilShower();
            }
        }
    }

    public override void Init()
    {
        objectName = "MudManhole";
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        if (!isBackground)
        {
            isDamage = false;
            for (int a = 0; a < mudObjs.Length; a++)
            {
                mudObjs[a].SetActive(false);
            }
        }
        // background manhole
        else
        {
            // Setting isDamage here marks the flow as running and keeps OnTriggerStay2D from
            // starting a second MudDrop.
            isDamage = true;
            StartCoroutine("MudDrop");
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH
            || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            return;

        // Nothing in this class clears isDamage, so each manhole starts its drop only once.
        if (col.tag.Equals("balloon") && !isDamage)
        {
            isDamage = true;
            StartCoroutine("MudDrop");
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if (b)
        {
            // Skipped until dropping starts, so a paused foreground manhole leaves its hidden mud
            // alone.
            if (isDamage)
            {
                for (int a = 0; a < mudObjs.Length; a++)
                {
                    mudObjs[a].GetComponent<TweenScale>().enabled = false;
                }
                for (int a = 0; a < waveObjs.Length; a++)
                {
                    waveObjs[a].enabled = false;
                }
            }
        }
        else
        {
            if (isDamage)
            {
                for (int a = 0; a < mudObjs.Length; a++)
                {
                    mudObjs[a].GetComponent<TweenScale>().PlayForward();
                }
                for (int a = 0; a < waveObjs.Length; a++)
                {
                    waveObjs[a].enabled = true;
                }
            }
        }
    }

    private IEnumerator ChangeSprite()
    {
        bool bBreak = true;
        float timer = 0;
        int idx = 0;

        // Only sets with exactly three sprites are animated, and each starts with sprite 0 shown.
        if(end_water1.Length == 3)
        {
            end_water1[2].enabled = false;
            end_water1[1].enabled = false;
            end_water1[0].enabled = true;
        }

        if (end_water2.Length == 3)
        {
            end_water2[2].enabled = false;
            end_water2[1].enabled = false;
            end_water2[0].enabled = true;
        }

        if (end_water3.Length == 3)
        {
            end_water3[2].enabled = false;
            end_water3[1].enabled = false;
            end_water3[0].enabled = true;
        }

        while (bBreak)
        {
            if (!isTimeStop)
                timer += Time.deltaTime;

            // Every 0.3 s the shown sprite advances, wrapping from 2 back to 0. Subtracting 0.3
            // rather than zeroing keeps the leftover time, so a long frame does not stretch the
            // cycle.
            if(timer > 0.30f)
            {
                if(end_water1.Length == 3)
                {
                    end_water1[idx].enabled = false;
                    end_water1[(idx + 1)%3].enabled = true;
                }

                if (end_water2.Length == 3)
                {
                    end_water2[idx].enabled = false;
                    end_water2[(idx + 1) % 3].enabled = true;
                }

                if (end_water3.Length == 3)
                {
                    end_water3[idx].enabled = false;
                    end_water3[(idx + 1) % 3].enabled = true;
                }

                timer -= 0.30f;

                idx++;
                idx = idx % 3;
            }

            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator MudDrop()
    {
        float timer = 0;
        // Gaps between drops are random from 0.1 to 0.5 s, and each mud tween lasts 1.5 to 2 s, so
        // drops overlap.
        float max = Random.Range(0.1f, 0.5f);
        int idx = 0;

        while (true)
        {
            if (!isTimeStop)
                timer += Time.deltaTime;

            if (timer > max)
            {
                timer = 0;
                max = Random.Range(0.1f, 0.5f);
                mudObjs[idx].SetActive(true);
                mudObjs[idx].GetComponent<TweenScale>().duration = Random.Range(1.5f, 2.0f);
                mudObjs[idx].GetComponent<TweenScale>().PlayForward();

                idx++;

                // Once the last mud object is shown, the sprite cycle starts and this coroutine
                // ends.
                if (idx >= mudObjs.Length)
                {
                    StartCoroutine("ChangeSprite");
                    yield break;
                }
            }

            yield return new WaitForEndOfFrame();
        }
    }
}
