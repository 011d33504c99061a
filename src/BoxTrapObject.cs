/*
 * Keeps its boxes and bottles kinematic and harmless until the player balloon first stays in the
 * trigger. It then springs once: it enables effectArea, with the AreaEffector2D force sign set by
 * which side the balloon is on. It also makes every box and bottle dynamic and gives each an
 * impulse and a spin. Bottles become damaging, and a coroutine turns effectArea off 2 seconds
 * later. TimeStop saves and restores the box velocities only; the bottles are left to their own
 * TimeStop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BoxTrapObject : ObjectController
{
    [SerializeField]
    private GameObject[] boxes;
    [SerializeField]
    private BottleObject[] objects;
    [SerializeField]
    private float force = 3f;
    [SerializeField]
    private float impulseValue = 0.2f;
    [SerializeField]
    private GameObject effectArea;

    /// <summary>
    /// Set once when the trap springs and never cleared, so the trap fires only one time.
    /// </summary>
    private bool isStart;

    /// <summary>
    /// Parallel to boxes, index for index. Boxes without a Rigidbody2D get a zero entry so
    /// boxVel[i] always matches boxes[i].
    /// </summary>
    private List<Vector2> boxVel = new List<Vector2>();

    public override void Init()
    {
        objectName = "BoxTrap";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        effectArea.SetActive(false);
        for (int i = 0; i < boxes.Length; i++)
        {
            if (boxes[i].GetComponent<Rigidbody2D>() != null)
            {
                // Kinematic bodies hold the stack in place until the trap springs.
                boxes[i].GetComponent<Rigidbody2D>().isKinematic = true;
            }
        }

        for (int i = 0; i < objects.Length; i++)
        {
            if (objects[i].GetComponent<Rigidbody2D>() != null)
            {
                objects[i].GetComponent<Rigidbody2D>().isKinematic = true;
            }

            if(objects[i].GetComponent<DamageObject>() != null)
            {
                objects[i].GetComponent<DamageObject>().Init();
                // Set after DamageObject.Init so that, whatever Init sets, each bottle starts
                // harmless.
                objects[i].GetComponent<DamageObject>().isDamage = false;
            }
            
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag.Equals("balloon") && !isTimeStop && !isStart)
        {
            isStart = true;
            effectArea.SetActive(true);
            // A positive x difference means the balloon is to the right. For example, balloon x 3
            // and trap x 1 gives +force.
            if (col.gameObject.transform.position.x - transform.position.x > 0f)
            {
                effectArea.GetComponent<AreaEffector2D>().forceMagnitude = force;
            }
            else
            {
                effectArea.GetComponent<AreaEffector2D>().forceMagnitude = -force;
            }

            for (int i = 0; i < boxes.Length; i++)
            {
                if (boxes[i].GetComponent<Rigidbody2D>() != null)
                {
                    boxes[i].GetComponent<Rigidbody2D>().isKinematic = false;

                    if (col.gameObject.transform.position.x - transform.position.x > 0f)
                    {
                        // With the default impulseValue of 0.2, a balloon on the right gives (0.1,
                        // 0.1) plus a torque of -0.1. A balloon on the left gives (-0.1, -0.1)
                        // plus a torque of +0.1.
                        boxes[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(0.5f, 0.5f) * impulseValue, ForceMode2D.Impulse);
                        boxes[i].GetComponent<Rigidbody2D>().AddTorque(-0.1f, ForceMode2D.Impulse);
                    }
                    else
                    {
                        boxes[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.5f, -0.5f) * impulseValue, ForceMode2D.Impulse);
                        boxes[i].GetComponent<Rigidbody2D>().AddTorque(0.1f, ForceMode2D.Impulse);
                    }
                }
            }
            // Bottles get the same impulse and torque as the boxes, and their DamageObject is
            // switched on so the falling bottles now hurt.
            for (int i = 0; i < objects.Length; i++)
            {
                if (objects[i].GetComponent<Rigidbody2D>() != null)
                {
                    objects[i].GetComponent<Rigidbody2D>().isKinematic = false;

                    if (col.gameObject.transform.position.x - transform.position.x > 0f)
                    {
                        objects[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(0.5f, 0.5f) * impulseValue, ForceMode2D.Impulse);
                        objects[i].GetComponent<Rigidbody2D>().AddTorque(-0.1f, ForceMode2D.Impulse);
                    }
                    else
                    {
                        objects[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.5f, -0.5f) * impulseValue, ForceMode2D.Impulse);
                        objects[i].GetComponent<Rigidbody2D>().AddTorque(0.1f, ForceMode2D.Impulse);
                    }
                }

                if (objects[i].GetComponent<DamageObject>() != null)
                {
                    objects[i].GetComponent<DamageObject>().isDamage = true;
                }
            }

            // The coroutine is started by name. Its 2-second wait does not check isTimeStop, so
            // the area still shuts off during a time stop.
            StartCoroutine("StopDamage");
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            // Before the trap springs, the boxes are already kinematic, so there is nothing to
            // save.
            if (isStart)
            {
                // Cleared on each stop so the saved list lines up with boxes again from index 0.
                boxVel.Clear();
                for (int i = 0; i < boxes.Length; i++)
                {
                    if (boxes[i].GetComponent<Rigidbody2D>() != null)
                    {
                        boxVel.Add(boxes[i].GetComponent<Rigidbody2D>().velocity);
                        boxes[i].GetComponent<Rigidbody2D>().isKinematic = true;
                    }
                    else
                    {
                        boxVel.Add(Vector2.zero);
                    }
                }
            }
        }
        else
        {
            if (isStart)
            {
                for (int i = 0; i < boxes.Length; i++)
                {
                    if (boxes[i].GetComponent<Rigidbody2D>() != null)
                    {
                        boxes[i].GetComponent<Rigidbody2D>().isKinematic = false;
                        boxes[i].GetComponent<Rigidbody2D>().velocity = boxVel[i];
                        // A small extra spin is added on every resume, whichever side the trap
                        // sprang toward.
                        boxes[i].GetComponent<Rigidbody2D>().AddTorque(0.1f, ForceMode2D.Impulse);
                    }
                }
            }
        }
    }

    IEnumerator StopDamage()
    {
        // The effect area pushes for 2 seconds and is then hidden.
        yield return new WaitForSeconds(2f);
        effectArea.SetActive(false);
    }
}
