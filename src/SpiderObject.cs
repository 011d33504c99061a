/*
 * Moves a spider at 5 units per second to the target set by GoTarget and then back to its start,
 * where it stops and restores its initial rotation. Touching the balloon causes a damage event, or
 * a death event if the balloon is held, and sends the spider home.
 */
using UnityEngine;

public class SpiderObject : ObjectController
{

    Vector3 startPos;
    Vector3 target;
    public bool isMove;

    Animation ani;
    Vector3 angle;

    void Update()
    {
        if (isMove && !isTimeStop)
        {
            Vector3 v = target - transform.position;
            transform.position += v.normalized * 5.0f * Time.deltaTime;

            // On reaching any target other than home, it heads home through GoTarget, which
            // re-aims the body. Reaching home ends the move.
            if(Vector3.Distance(target, transform.position) < 0.1f)
            {
                if(target != startPos)
                {
                    GoTarget(startPos);
                }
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
            if (gamecore.balloon._state != BalloonController.BalloonState.STATE_HOLD)
            {
                gamecore.DamageEvent(transform.position);
            }
            else
            {
                gamecore.DeathEvent(Vector3.zero);
            }
            // Setting target directly skips the re-aiming that GoTarget would apply.
            target = startPos;
        }
    }

    public void GoTarget(Vector3 v, bool b = true)
    {
        isMove = true;
        target = v;

        if(b)
        {
            // Vector3.Angle is unsigned (0 to 180), and a positive z rotation turns up toward the
            // left, so the angle is negated for targets on the right. A target straight to the
            // right gives 90, which becomes -90, pointing up along +x.
            float angle = Vector3.Angle(Vector3.up, target - transform.position);
            if (target.x > transform.position.x)
            {
                angle = -angle;
            }
            transform.eulerAngles = new Vector3(0, 0, angle);
        }
        else
        {
            // With b false, the current rotation is mirrored instead; for example, z 30 becomes
            // -30.
            transform.eulerAngles = -transform.eulerAngles;
        }
        
    }

    #region ObjectController 함수
    public override void Init()
    {
        objectName = "Spider";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        startPos = transform.position;

        ani = GetComponentInChildren<Animation>();
        ani.Play();
        angle = transform.eulerAngles;

    }
    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            ani.Stop();
        }
        else
        {
            ani.Play();
        }
    }
    #endregion
}
