/*
 * A snake whose head tween strikes forward while the balloon is inside its trigger and pulls back
 * when it leaves; the tongue tween runs alongside. During a time stop both tweens are disabled,
 * and an exit is remembered in isStop so the retreat happens once time resumes.
 */
using UnityEngine;

public class SnakeObject : ObjectController {

    public TweenPosition headTween;
    public TweenPosition tongueTween;

    private bool isStop;
    private bool isInside;

    public override void Init()
    {
        objectName = "Snake";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        headTween.GetComponent<DamageObject>().Init();
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if(b)
        {
            headTween.enabled = false;
            tongueTween.enabled = false;
        }
        else
        {
            // On resume, the head direction comes from isInside, which covers an entry or exit
            // that happened while time was stopped.
            if (isInside)
                headTween.PlayForward();
            else
                headTween.PlayReverse();
            tongueTween.PlayForward();
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH ||
            gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            return;

        if (col.tag.Equals("balloon"))
        {
            isInside = true;
            isStop = false;
        }

        if (col.tag.Equals("balloon") && !isTimeStop)
        {
            headTween.PlayForward();
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag.Equals("balloon"))
        {
            isInside = false;
            if (!isTimeStop)
            {
                headTween.PlayReverse();
            }
            else
            {
                isStop = true;
            }
        }
    }

    void Update()
    {
        // Plays the retreat that was deferred by an exit during a time stop.
        if(isStop && !isTimeStop)
        {
            isStop = false;
            headTween.PlayReverse();
        }
    }
}
