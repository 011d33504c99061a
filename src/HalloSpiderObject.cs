/*
 * A spider that moves toward a point set by GoTarget at 5 units per second, then heads back to
 * where it started. Once it reaches the start it stops and restores its original rotation. Init
 * records the start position and angle and sets isInit; Update does nothing until then. Touching
 * the balloon damages it, or kills it if the balloon is held, and sends the spider home.
 */
using UnityEngine;

public class HalloSpiderObject : ObjectController
{
    HalloGameController hcore;
    Vector3 startPos;
    Vector3 target;
    public bool isMove;
    Animation ani;
    Vector3 angle;

    bool isInit;

    private void Update()
    {
        if (!isInit)
            return;

        if(isMove && !isTimeStop)
        {
            Vector3 v = target - transform.localPosition;
            transform.position += v.normalized * 5f * Time.deltaTime;

            // Within 0.1 of the target: if the target was elsewhere, the spider turns back toward
            // startPos, which also re-aims its rotation; if it was startPos, the spider stops.
            if(Vector3.Distance(target, transform.localPosition) < 0.1f)
            {
                if (target != startPos)
                    GoTarget(startPos);
                else
                {
                    isMove = false;
                    transform.eulerAngles = angle;
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag.Equals("balloon"))
        {
            if (hcore.balloon._state != BalloonController.BalloonState.STATE_HOLD)
                hcore.DamageEvent(transform.position);
            else
                hcore.DeathEvent(Vector3.zero);
            // Only the target is reset here; isMove is left as it was, so a stationary spider
            // stays put.
            target = startPos;
        }
    }

    public void GoTarget(Vector3 v, bool b = true)
    {
        isMove = true;
        target = v;

        if (b)
        {
            // Vector3.Angle gives an unsigned angle from up. Negating it when the target lies to
            // the right turns it into a z rotation that faces the target: a target straight to the
            // right gives 90, flipped to -90.
            float f = Vector3.Angle(Vector3.up, target - transform.localPosition);
            if (target.x > transform.localPosition.x)
                f = -f;
            transform.eulerAngles = new Vector3(0f, 0f, f);
        }
        else
        {
            // With b false the spider doesn't aim at the target; its current Euler angles are
            // negated instead.
            transform.eulerAngles = -transform.eulerAngles;
        }

    }

    public override void Init()
    {
        objectName = "Spider";
        isDamage = false;
        isTimeStop = false;

        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();

        startPos = transform.localPosition;
        ani = GetComponentInChildren<Animation>();
        ani.Play();
        angle = transform.eulerAngles;
        isInit = true;
    }


    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if(b)
        {
            ani.Stop();
        }
        else
        {
            ani.Play();
        }
    }
}
