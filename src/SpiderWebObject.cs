/*
 * Links a spider to the balloon. With balloonHold set, a balloon entry after a two second cooldown
 * calls SetHold; if that returns true, the balloon is held for holdTime seconds, both arrow
 * prompts are shown and the spider is sent. Without balloonHold, an entry only sends a spider that
 * is idle. Update stretches the web to match the spider's height, counts the hold, releases the
 * balloon with SetIdle and restarts the cooldown.
 */
using UnityEngine;

public class SpiderWebObject : ObjectController {

    public SpiderObject spider;

    public GameObject web;

    public Transform target;
    public bool balloonHold;

    bool ishold;
    float timer = 0;
    float waitTimer;
    public float holdTime = 3.0f;

    void Update()
    {
        // gamecore is read here, so Init must have run. While the game is paused, nothing
        // advances.
        if(gamecore.isPause)
        {
            return;
        }

        if (web != null)
        {
            float ly = spider.transform.localPosition.y;

            // The web's height grows as the spider's local y drops below 3: ly 3 gives 0, ly 0
            // gives 1.227, and ly -1 gives 1.636.
            float scale = (3 - ly) * 0.409f;
            
            web.transform.localScale = new Vector3(1, scale, 1);
        }

        if (ishold)
        {
            if (!isTimeStop)
            {
                timer += Time.deltaTime;
            }
            // The hold counts only time outside a time stop, but the release check runs every
            // frame.
            if (timer > holdTime)
            {
                ishold = false;
                gamecore.balloon.SetIdle();
                waitTimer = 0;
            }
        }
        else
        {
            // The cooldown counts in every unpaused frame, time stop included, and stops growing
            // once it reaches 2. It starts at 0, so even the first hold needs two seconds.
            if (waitTimer < 2.0f)
            {
                waitTimer += Time.deltaTime;
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH ||
            gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            return;

        if (col.tag.Equals("balloon"))
        {
            if (balloonHold)
            {
                // The hold needs waitTimer to be strictly above 2.
                if (waitTimer > 2.0f)
                {
                    if (gamecore.balloon.SetHold(false))
                    {
                        ishold = true;
                        timer = 0;

                        gamecore.hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
                        gamecore.hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);

                        if (spider != null)
                        {
                            // Without a web the spider aims at the balloon; with a web it moves to
                            // the target transform and mirrors its rotation.
                            if (web == null)
                            {
                                spider.GoTarget(gamecore.balloon.transform.position, true);
                            }
                            else
                            {
                                spider.GoTarget(target.position, false);
                            }
                        }
                    }
                }
            }
            else
            {
                if (spider != null && !spider.isMove && !isTimeStop)
                {
                    if (web == null)
                    {
                        spider.GoTarget(gamecore.balloon.transform.position, true);
                    }
                    else
                    {
                        spider.GoTarget(target.position, false);
                    }
                }
            }
        }
    }
    #region ObjectController 함수
    public override void Init()
    {
        objectName = "SpiderWeb";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

    }
    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            if(spider != null)
            {
                if(spider.GetComponent<Animator>() != null)
                {
                    spider.GetComponent<Animator>().speed = 0;
                }
            }
        }
        else
        {
            if (spider != null)
            {
                if (spider.GetComponent<Animator>() != null)
                {
                    spider.GetComponent<Animator>().speed = 1.0f;
                }
            }
        }
    }
    #endregion

}
