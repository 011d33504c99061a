/*
 * Moves an arrow horizontally until it hits something. Hitting the balloon reports damage at the
 * arrow's position and removes the arrow at once. Hitting anything else sticks the arrow to that
 * object and destroys it after five seconds of unpaused time. isDamage marks the stuck state and
 * stops both movement and further collision handling.
 */
using UnityEngine;
using System.Collections;

public class ArrowObject : ObjectController
{
    private bool isRight = true;
    public float speed = 8.0f;

    public override void Init()
    {
        objectName = "Arrow";
        isDamage = false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}

    void FixedUpdate()
    {
        if (isTimeStop)
        {
            return;
        }
        if (!isDamage)
        {
            if (isRight)
            {
                // Inside FixedUpdate, Time.deltaTime is the fixed step, so with speed 8 and a 0.02
                // s step the arrow moves 0.16 units per step.
                transform.position += Vector3.right * (Time.deltaTime * speed);
            }
            else
            {
                transform.position -= Vector3.right * (Time.deltaTime * speed);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (!isDamage)
        {
            if (col.gameObject.tag.Equals("balloon") && !isDamage)
            {
                gamecore.DamageEvent(transform.position);
                Destroy(this.gameObject);
                return;
            }

            isDamage = true;
            // Becoming kinematic and parented makes the arrow ride along with the object it hit.
            GetComponent<Rigidbody2D>().isKinematic = true;
            this.transform.parent = col.gameObject.transform;
            StartCoroutine("DestroyEvent");
        }
    }

    public void SetDirection(bool r)
    {
        this.isRight = r;
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {

        }
    }

    IEnumerator DestroyEvent()
    {
        bool b = true;
        float t = 0;

        while (b)
        {
            if (!isTimeStop)
            {
                t += Time.deltaTime;
                if (t > 5.0f)
                {
                    b = false;
                }
            }

            yield return new WaitForEndOfFrame();
        }

        Destroy(this.gameObject);
    }

}
