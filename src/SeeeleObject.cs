/*
 * Makes an object jump while the balloon stays in its trigger. Once isDrop is set from outside, it
 * drops every icicle at once and shakes the camera for one second. FinishJump later clears isJump
 * and isOnce, which allows another jump and, if isDrop is still true, another drop.
 */
using UnityEngine;
using System.Collections;

public class SeeeleObject : ObjectController {

    public GameObject[] icccles;
    public bool isJump;
    public bool isDrop;
    bool isOnce;
    public float waitingTime = 8.0f;

    float timer;

    void Update()
    {
        if(isDrop)
        {
            if(!isOnce)
            {
                isOnce = true;
                for (int i = 0; i < icccles.Length; ++i)
                {
                    icccles[i].GetComponent<IcccleObject>().StartDrop();
                }
                timer = 1.0f;
                gamecore.ShakeCamera(true);
            }
        }

        // Once the first second has passed, ShakeCamera(false) is called again on every frame for
        // as long as isOnce stays true.
        if(isOnce)
        {
            timer -= Time.deltaTime;
            if(timer < 0.0f)
            {
                gamecore.ShakeCamera(false);
            }
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {

        if(gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH ||
            gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            return;

        // OnTriggerStay2D runs on every physics step of the overlap, so a balloon that stays in
        // contact starts a new jump each time FinishJump clears the flags.
        if (!isTimeStop && col.tag.Equals("balloon") && !isJump && !isOnce)
        {
            isJump = true;
            GetComponent<Animator>().SetTrigger("isJump");

            StartCoroutine("FinishJump");

        }
    }

    /// <summary>
    /// 초기화
    /// </summary>
    public override void Init()
    {
        objectName = "SeeEle";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
    }

    /// <summary>
    /// 타임 스톱을 정지되거나 풀리는 시점을 받음
    /// </summary>
    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            GetComponent<Animator>().speed = 0;
        }
        else
        {
            GetComponent<Animator>().speed = 1;
        }
    }


    IEnumerator FinishJump()
    {
        // WaitForSeconds runs on scaled game time, so a time stop does not pause this delay (8
        // seconds by default).
        yield return new WaitForSeconds(waitingTime);
        isJump = false;
        isOnce = false;
    }

}
