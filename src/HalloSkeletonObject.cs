/*
 * A skeleton hazard that, on balloon contact, plays its standup, handup and sitdown clips in
 * sequence for 1, 1 and 3 seconds of unpaused time. Init registers the three clips only once,
 * guarded by isinit, then plays and stops "standup" so the skeleton rests before any contact.
 * isAnimation blocks a new sequence while one is running. TimeStop pauses both the clip, by
 * disabling the Animation, and the coroutine timers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HalloSkeletonObject : ObjectController
{
    HalloGameController hcore;
    Animation _ani;
    public AnimationClip[] clips;
    bool isAnimation;

    bool isinit = false;

    public override void Init()
    {
        objectName = "Skeleton";
        isDamage = true;
        isTimeStop = false;

        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();

        // Clips are added only on the first Init and reused afterward; clips must hold at least
        // three entries, in standup, handup, sitdown order.
        if(!isinit)
        {
            _ani = GetComponent<Animation>();
            if (_ani == null)
                _ani = GetComponentInChildren<Animation>();

            _ani.AddClip(clips[0], "standup");
            _ani.AddClip(clips[1], "handup");
            _ani.AddClip(clips[2], "sitdown");
        }
        

        isAnimation = false;
        _ani.Play("standup");
        _ani.Stop();

        isinit = true;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Contact is ignored once the balloon is dead or the stage is cleared.
        if (hcore.balloon._state == BalloonController.BalloonState.STATE_DEATH || hcore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            return;
        if (col.gameObject.tag.Equals("balloon") && !isTimeStop && !isAnimation)
        {
            isAnimation = true;
            StartCoroutine("AnimationStart");
        }
    }

    IEnumerator AnimationStart()
    {
        float timer = 0f;
        bool b = true;

        _ani.Play("standup");
        while (b)
        {
            // The timer advances only while time isn't stopped, so a pause lengthens the phase.
            // The timer is reset when the phase ends, so the next wait starts from zero.
            if (!isTimeStop)
                timer += Time.deltaTime;

            if (timer > 1f)
            {
                b = false;
                timer = 0f;
            }

            yield return new WaitForEndOfFrame();
        }

        b = true;

        _ani.Play("handup");
        while (b)
        {
            if (!isTimeStop)
                timer += Time.deltaTime;

            if (timer > 1f)
            {
                b = false;
                timer = 0f;
            }

            yield return new WaitForEndOfFrame();

        }

        b = true;

        _ani.Play("sitdown");
        while (b)
        {
            if(!isTimeStop)
                timer += Time.deltaTime;

            if (timer > 3f)
            {
                b = false;
                timer = 0f;
            }

            yield return new WaitForEndOfFrame();

        }

        // The flag is cleared only after the whole sequence of about 5 seconds, so the balloon can
        // retrigger the skeleton only then.
        isAnimation = false;
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if(b)
        {
            if (_ani != null)
                _ani.enabled = false;
        }
        else
        {
            if(_ani != null)
                _ani.enabled = true;
        }
    }
}
