/*
 * A wolf that jumps while the balloon stays in its trigger and drops icicles once isDrop becomes
 * true. The drop calls StartDrop on each icicle's HalloIcccleObject and shakes the camera for 1
 * second. isJump and isOnce block further jumps; FinishJump clears both after waitingTime seconds.
 * Because isOnce is also cleared there, the drop can run again if isDrop is still set. TimeStop
 * pauses the animator but not these timers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HalloWolfObject : ObjectController
{
    HalloGameController hcore;

    public Animator animator;
    public GameObject[] icccles;

    public bool isJump;
    public bool isDrop;
    bool isOnce;
    public float waitingTime = 8f;

    float timer;

    public override void Init()
    {
        objectName = "Wolf";
        isDamage = true;
        isTimeStop = false;

        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();

        isJump = false;
        isOnce = false;

        // Stopping coroutines keeps a pending FinishJump from clearing the flags after a reset.
        StopAllCoroutines();
    }

    private void Update()
    {
        if(isDrop && !isOnce)
        {
            isOnce = true;
            for (int i = 0; i < icccles.Length; i++)
            {
                // Each entry of icccles must carry a HalloIcccleObject.
                icccles[i].GetComponent<HalloIcccleObject>().StartDrop();
            }

            timer = 1f;
            hcore.ShakeCamera(true);
        }

        if(isOnce)
        {
            timer -= Time.deltaTime;
            // Once the timer runs out, ShakeCamera(false) is called every frame for as long as
            // isOnce stays set.
            if(timer < 0f)
            {
                hcore.ShakeCamera(false);
            }
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (hcore == null || hcore.balloon._state == BalloonController.BalloonState.STATE_DEATH || hcore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            return;
        if (!isTimeStop && col.tag.Equals("balloon") && !isJump && !isOnce)
        {
            isJump = true;

            animator.SetTrigger("isJump");

            StartCoroutine("FinishJump");
            
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            animator.speed = 0f;
        }
        else
        {
            animator.speed = 1f;
        }
    }

    IEnumerator FinishJump()
    {
        // WaitForSeconds runs on scaled time and ignores isTimeStop, so the cooldown keeps running
        // during time stop.
        yield return new WaitForSeconds(waitingTime);

        isJump = false;
        isOnce = false;
    }
}
