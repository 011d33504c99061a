/*
 * An electric stick trap driven by two paths. OnTriggerStay2D starts DamageStart once, using
 * isDamage as a busy flag: the stick animations play forward, after 1 s the voltage object appears
 * and a SpriteMask widens to reveal it, it stays for shockTime seconds, then the mask closes, the
 * sticks rewind and a 5 s cooldown runs. Meanwhile Update watches a separate TriggerCheck. When
 * that fires, it calls SetShock on the balloon and pins the balloon to shockVec every frame unless
 * the balloon is in the damage or death state. The end of DamageStart clears the trigger and
 * isShock so the next cycle can catch again. All coroutine timers pause during time stop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HalloVoltageStickObject : ObjectController
{
    HalloGameController hcore;

    [SerializeField] Animation[] stickAni;
    [SerializeField] AnimationClip clip;
    [SerializeField] SpriteMask mask;
    [SerializeField] GameObject voltage;
    float maskSizeX;

    [SerializeField] TriggerCheck balloonTrigger;
    [SerializeField] TweenScale[] voltageTS;
    [SerializeField] TweenAlpha[] voltageTA;

    [SerializeField] float shockTime = 5f;
    bool isShock;
    [SerializeField] Transform shockVec;

    bool isinit = false;
    public override void Init()
    {
        objectName = "VoltageStick";
        // Here isDamage marks a running cycle, not whether the object hurts; starting false lets
        // the first contact begin one.
        isDamage = false;
        isTimeStop = false;

        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();
        // One-time setup: it gathers the child tweens, adds the attack clip to every stick at
        // speed 0 so it doesn't advance, hides the voltage, and saves the mask's full width before
        // collapsing it to zero.
        if (!isinit)
        {
            voltageTA = GetComponentsInChildren<TweenAlpha>();
            voltageTS = GetComponentsInChildren<TweenScale>();

            for (int i = 0; i < stickAni.Length; i++)
            {
                stickAni[i].AddClip(clip, "attack");
                stickAni[i].Play("attack");
                stickAni[i]["attack"].speed = 0f;
            }
            voltage.SetActive(false);

            maskSizeX = mask.size.x;
            mask.size = new Vector2(0f, mask.size.y);
        }
        isinit = true;
    }

    void Update()
    {
        if (isShock && hcore.balloon._state != BalloonController.BalloonState.STATE_DAMAGE &&
            hcore.balloon._state != BalloonController.BalloonState.STATE_DEATH)
        {
            hcore.balloon.transform.position = shockVec.transform.position;
        }

        // While the caught balloon is in the damage state, Update returns early so the shock isn't
        // started again.
        if (balloonTrigger.isTrigger && isShock && hcore.balloon._state == BalloonController.BalloonState.STATE_DAMAGE)
        {
            return;
        }

        // The shock catch happens once per cycle. shockVec is moved to the balloon so the pin
        // holds it where it was caught.
        if (balloonTrigger.isTrigger && !isShock)
        {
            isShock = true;
            hcore.balloon.SetShock();
            shockVec.transform.position = hcore.balloon.transform.position;

        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag.Equals("balloon") && !isDamage)
        {
            isDamage = true;
            StartCoroutine("DamageStart");
        }
    }

    IEnumerator DamageStart()
    {
        bool b = true;
        float t = 0f;

        for (int i = 0; i < stickAni.Length; i++)
        {
            stickAni[i].Play("attack");
            stickAni[i]["attack"].speed = 1f;
        }

        while (b)
        {
            if(!isTimeStop)
                t += Time.deltaTime;
            if(t > 1f)
            {
                b = false;

            }
            yield return new WaitForEndOfFrame();
        }

        voltage.SetActive(true);

        b = true;

        while(b)
        {
            if (!isTimeStop)
            {
                if (maskSizeX > mask.size.x)
                {
                    // The mask widens by three full widths per second, so it opens in about 1/3 s;
                    // a width of 2 grows by 6 units per second. The else branch clamps any
                    // overshoot to the saved width.
                    mask.size += new Vector2(Time.deltaTime * maskSizeX * 3f, 0f);
                }
                else
                {
                    mask.size = new Vector2(maskSizeX, mask.size.y);
                    b = false;
                }
            }
            
            yield return new WaitForEndOfFrame();
        }
        b = true;
        t = 0f;
        while (b)
        {
            if(!isTimeStop)
                t += Time.deltaTime;
            if (t > shockTime)
            {
                b = false;

            }
            yield return new WaitForEndOfFrame();
        }

        voltage.SetActive(false);
        
        b = true;

        while (b)
        {
            if (!isTimeStop)
            {
                if (0f < mask.size.x)
                {
                    // The mask closes at the same rate and is clamped to 0, even if the last step
                    // went below zero.
                    mask.size -= new Vector2(Time.deltaTime * maskSizeX * 3f, 0f);
                }
                else
                {
                    mask.size = new Vector2(0f, mask.size.y);
                    b = false;
                }
            }
            yield return new WaitForEndOfFrame();
        }

        // A balloon still in hold at this point is released to idle before the shock state is
        // cleared.
        if(isShock && hcore.balloon._state == BalloonController.BalloonState.STATE_HOLD)
        {
            hcore.balloon.SetIdle();
        }

        balloonTrigger.isTrigger = false;
        isShock = false;


        for (int i = 0; i < stickAni.Length; i++)
        {
            // Speed -1 starting from normalizedTime 1 plays the attack clip backward to its start.
            stickAni[i]["attack"].speed = -1;
            stickAni[i]["attack"].normalizedTime = 1f;
            stickAni[i].Play("attack");
        }

        b = true;
        t = 0f;
        while (b)
        {
            if(!isTimeStop)
                t += Time.deltaTime;
            if (t > 5f)
            {
                b = false;

            }
            yield return new WaitForEndOfFrame();
        }

        // Clearing isDamage after the 5 s cooldown lets the next stay contact start a new cycle.
        isDamage = false;
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if (b)
        {
            for (int i = 0; i < stickAni.Length; i++)
            {
                stickAni[i].enabled = false;
            }

            for (int i = 0; i < voltageTA.Length; i++)
            {
                voltageTA[i].enabled = false;
            }

            for (int i = 0; i < voltageTS.Length; i++)
            {
                voltageTS[i].enabled = false;
            }
        }
        else
        {
            for (int i = 0; i < stickAni.Length; i++)
            {
                stickAni[i].enabled = true;
            }

            for (int i = 0; i < voltageTA.Length; i++)
            {
                voltageTA[i].enabled = true;
            }

            for (int i = 0; i < voltageTS.Length; i++)
            {
                voltageTS[i].enabled = true;
            }
        }
    }
}
