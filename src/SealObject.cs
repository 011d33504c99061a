/*
 * Controls a seal that claps when the balloon enters its trigger, swapping from the idle collider
 * to the swing collider, and returns to idle when the balloon leaves. Each time isFishJump turns
 * true, it makes one randomly chosen entry of fishes jump.
 */
using UnityEngine;

public class SealObject : ObjectController {

    public PolygonCollider2D polygon_idle;
    public PolygonCollider2D polygon_swing;

    public GameObject[] fishes;
    
    Animator ani;

    bool isClap;

    public bool isFishJump;
    bool ischeck;

    void Update()
    {
        // Acts once per rising edge of isFishJump, because ischeck stays set until the flag goes
        // false. fishes must not be empty: Random.Range(0, 0) returns 0.
        if(isFishJump && !ischeck)
        {
            ischeck = true;
            int index = Random.Range(0, fishes.Length);

            fishes[index].GetComponent<SealFishObject>().StartAnimation();
        }

        if(!isFishJump)
        {
            ischeck = false;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH ||
            gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            return;

        // isClap blocks a repeat clap until the balloon exits. Entries during a time stop are
        // ignored.
        if (!isTimeStop && col.tag.Equals("balloon") && !isClap)
        {
            isClap = true;
            ani.SetTrigger("isclap");
            polygon_idle.enabled = false;
            polygon_swing.enabled = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        // The exit resets the clap even during a time stop or after the balloon has died.
        if(col.tag.Equals("balloon"))
        {
            isClap = false;
            ani.SetTrigger("isIdle");
            polygon_idle.enabled = true;
            polygon_swing.enabled = false;
        }
    }

    public override void Init()
    {
        objectName = "SeeEle";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        ani = GetComponent<Animator>();
        isClap = false;

        isFishJump = false;

        polygon_idle.enabled = true;
        polygon_swing.enabled = false;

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

}
