/*
 * An electric hazard whose sticks swing out when the balloon enters its trigger, after which a
 * voltage object appears and a sprite mask widens to reveal it. DamageStart runs the sequence: one
 * second of swing, mask growth, shockTime seconds of voltage, mask shrink, swing back, then a
 * five-second rest before isDamage clears and the stick can fire again. Separately, Update shocks
 * the balloon once per cycle when balloonTrigger reports contact. Every wait counts only unpaused
 * time, and TimeStop also freezes the stick animations and the voltage tweens.
 */
using System;
using System.Collections;
using UnityEngine;

public class VoltageStickObject : ObjectController
{
    [SerializeField]
    private Animation[] stickAni;

    [SerializeField]
    private AnimationClip clip;

    [SerializeField]
    private SpriteMask mask;

    [SerializeField]
    private GameObject voltage;

    /// <summary>
    /// The full mask width read in Init; the mask animates between 0 and this width.
    /// </summary>
    private float maskSizeX;

    [SerializeField]
    private TriggerCheck balloonTrigger;

    [SerializeField]
    private TweenScale[] voltageTS;

    [SerializeField]
    private TweenAlpha[] voltageTA;

    private bool isShock;

    [SerializeField]
    private float shockTime = 5f;

    public override void Init()
    {
        objectName = "VoltageStick";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        // Tweens are gathered from the children here, replacing whatever the inspector assigned.
        voltageTA = GetComponentsInChildren<TweenAlpha>();
        voltageTS = GetComponentsInChildren<TweenScale>();
        for (int i = 0; i < stickAni.Length; i++)
        {
            // Playing the clip at speed 0 holds each stick on its first frame until DamageStart
            // sets the speed to 1.
            stickAni[i].AddClip(clip, "attack");
            stickAni[i].Play("attack");
            stickAni[i]["attack"].speed = 0f;
        }
        voltage.SetActive(false);
        // The full width is saved and the mask is then closed to 0, so the voltage starts hidden.
        maskSizeX = mask.size.x;
        mask.size = new Vector2(0f, mask.size.y);
    }

    private void Update()
    {
        // While a shocked balloon is in its damage state, nothing else is checked this frame.
        if (balloonTrigger.isTrigger && isShock && gamecore.balloon._state == BalloonController.BalloonState.STATE_DAMAGE)
        {
            return;
        }
        // isShock makes SetShock fire once per cycle; DamageStart clears it and
        // balloonTrigger.isTrigger at the end of the cycle.
        if (balloonTrigger.isTrigger && !isShock)
        {
            isShock = true;
            gamecore.balloon.SetShock();
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        // Using stay rather than enter lets a balloon that is still inside start a new cycle;
        // isDamage blocks overlapping runs.
        if (col.tag.Equals("balloon") && !isDamage)
        {
            isDamage = true;
            StartCoroutine("DamageStart");
        }
    }

    private IEnumerator DamageStart()
    {
        bool b = true;
        float t = 0f;
        for (int i = 0; i < stickAni.Length; i++)
        {
            stickAni[i].Play("attack");
            stickAni[i]["attack"].speed = 1f;
        }
        // WaitForEndOfFrame yields once per frame, and t grows only while time runs, so a pause
        // stretches the wait.
        while (b)
        {
            if (!isTimeStop)
            {
                t += Time.deltaTime;
            }
            if (t > 1f)
            {
                b = false;
            }
            yield return new WaitForEndOfFrame();
        }
        voltage.SetActive(true);
        b = true;
        while (b)
        {
            if (!isTimeStop)
            {
                // The mask grows by three times the full width per second, about a third of a
                // second to open; any overshoot is clamped to the full width.
                if (maskSizeX > mask.size.x)
                {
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
            if (!isTimeStop)
            {
                t += Time.deltaTime;
            }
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
                // The mask closes at the same rate and is clamped to exactly 0.
                if (0f < mask.size.x)
                {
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
        // A balloon left in hold state by the shock is released back to idle.
        if (isShock && gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD)
        {
            gamecore.balloon.SetIdle();
        }
        balloonTrigger.isTrigger = false;
        isShock = false;
        for (int i = 0; i < stickAni.Length; i++)
        {
            // Speed -1 starting from normalized time 1 plays the swing backward to its start.
            stickAni[i]["attack"].speed = -1f;
            stickAni[i]["attack"].normalizedTime = 1f;
            stickAni[i].Play("attack");
        }
        b = true;
        t = 0f;
        while (b)
        {
            if (!isTimeStop)
            {
                t += Time.deltaTime;
            }
            // A fixed five-second rest, separate from shockTime, before the stick can fire again.
            if (t > 5f)
            {
                b = false;
            }
            yield return new WaitForEndOfFrame();
        }
        isDamage = false;
        yield break;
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
            for (int j = 0; j < voltageTA.Length; j++)
            {
                voltageTA[j].enabled = false;
            }
            for (int k = 0; k < voltageTS.Length; k++)
            {
                voltageTS[k].enabled = false;
            }
        }
        else
        {
            for (int l = 0; l < stickAni.Length; l++)
            {
                stickAni[l].enabled = true;
            }
            for (int m = 0; m < voltageTA.Length; m++)
            {
                voltageTA[m].enabled = true;
            }
            for (int n = 0; n < voltageTS.Length; n++)
            {
                voltageTS[n].enabled = true;
            }
        }
    }
}
