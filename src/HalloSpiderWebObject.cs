/*
 * A web that can catch the balloon and send a linked spider down. When balloonHold is set and a
 * 2-second cooldown has passed, contact puts the balloon in hold, pins it to spawner on each
 * physics step, shows the arrow UI and sends the spider out. After holdTime of unpaused time the
 * balloon returns to idle and the cooldown restarts. Without balloonHold, contact only sends out a
 * spider that isn't already moving. Update also stretches the web sprite to follow the spider's
 * height.
 */
using UnityEngine;

public class HalloSpiderWebObject : ObjectController
{
    HalloGameController hcore;
    public HalloSpiderObject spider;
    public GameObject web;
    public Transform target;
    public Transform spawner;
    public bool balloonHold;
    bool ishold = false;
    public float holdTime = 3f;
    float timer = 0f;

    float waitTimer = 0f;

    bool isInit;

    private void Update()
    {
        if (!isInit || hcore.isPause)
            return;

        if(web != null)
        {
            // The web length follows the spider: at local y 3 the scale is 0, and at y = 0.5 it is
            // 2.5 × 0.409 ≈ 1.02.
            float f = (3f - spider.transform.localPosition.y) * 0.409f;
            web.transform.localScale = new Vector3(1f, f, 1f);
        }

        if (ishold)
        {
            // The hold timer pauses during time stop, but the cooldown below keeps counting.
            if (!isTimeStop)
                timer += Time.deltaTime;

            if(timer > holdTime)
            {
                ishold = false;
                hcore.balloon.SetIdle();
                waitTimer = 0f;
            }
        }
        else
        {
            // waitTimer starts at 0 and a catch requires it to exceed 2, so no catch is possible
            // in the first 2 seconds or right after a release.
            if (waitTimer < 2f)
                waitTimer += Time.deltaTime;

        }
    }

    private void FixedUpdate()
    {
        if (!isInit || hcore.isPause)
            return;

        // The balloon is pinned only while it is still in hold, so once another event changes its
        // state the web stops moving it.
        if (ishold && spawner != null && hcore.balloon._state == BalloonController.BalloonState.STATE_HOLD)
        {
            hcore.balloon.transform.position = spawner.position;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (hcore.balloon._state == BalloonController.BalloonState.STATE_DEATH || hcore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            return;
        if (col.tag.Equals("balloon"))
        {
            if (balloonHold)
            {
                if (waitTimer > 2f && hcore.balloon.SetHold())
                {
                    // spawner is moved to where the balloon was caught, and FixedUpdate keeps the
                    // balloon at that point.
                    if (spawner != null)
                        spawner.position = hcore.balloon.transform.position;
                    ishold = true;
                    timer = 0f;

                    hcore.hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
                    hcore.hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);

                    if (spider != null)
                    {
                        // With no web object the spider goes to the spawner point, aimed at it;
                        // with a web it goes to target and its rotation is flipped.
                        if (web == null)
                            spider.GoTarget(spawner.localPosition);
                        else
                            spider.GoTarget(target.localPosition, false);
                    }
                        
                }
            }
            else
            {
                if (spider != null && !spider.isMove && !isTimeStop)
                {
                    if (web == null)
                        spider.GoTarget(spawner.localPosition);
                    else
                        spider.GoTarget(target.localPosition, false);
                }
                    
            }
        }
    }

    /// <summary>
    /// Setting isInit here enables Update and FixedUpdate, which read hcore.
    /// </summary>
    public override void Init()
    {
        objectName = "SpiderWeb";
        isDamage = true;
        isTimeStop = false;

        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();

        isInit = true;
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if(b)
        {
            if(spider != null && spider.GetComponent<Animator>() != null)
                spider.GetComponent<Animator>().speed = 0f;
        }
        else
        {
            if (spider != null && spider.GetComponent<Animator>() != null)
                spider.GetComponent<Animator>().speed = 1f;
        }
    }
}
