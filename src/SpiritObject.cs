/*
 * A short-lived projectile that flies toward the point given to SetTarget while weaving sideways.
 * It damages the balloon on contact and is destroyed after five seconds of time outside a time
 * stop.
 */
using UnityEngine;
public class SpiritObject : ObjectController
{

    TweenScale ts;
    Vector3 moveVec;
    Vector3 upVec;
    float life;

    public float speed = 3.0f;

    // Use this for initialization
    public override void Init()
    {
        objectName = "Spirit";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        ts = GetComponent<TweenScale>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("balloon"))
        {
            gamecore.DamageEvent(transform.position);
            // During a time stop it still deals damage but is not destroyed.
            if (!isTimeStop)
                Destroy(gameObject);
        }
    }

    void Update()
    {
        if (isTimeStop)
            return;

        if (life < 5.0f)
        {
            life += Time.deltaTime;
            // The sideways speed is upVec times sin(360 degrees times the fractional part of
            // life), giving one full weave per second.
            transform.position += (moveVec * speed + upVec * Mathf.Sin((float)(360.0f * (life % 1) * Mathf.Deg2Rad))) * Time.deltaTime;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void SetTarget(Vector3 v)
    {
        moveVec = v - transform.position;
        moveVec.Normalize();

        // Crossing with forward gives the in-plane perpendicular: moveVec (1,0,0) yields (0,-1,0),
        // which is then scaled to length 2. Until SetTarget runs, both vectors are zero and the
        // spirit stays still.
        upVec = Vector3.Cross(moveVec, Vector3.forward);
        upVec.Normalize();
        upVec *= 2;
    }


    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            if (ts != null)
            {
                ts.enabled = false;
            }
        }
        else
        {
            if (ts != null)
            {
                ts.enabled = true;
                ts.PlayForward();
            }
        }
    }
}
