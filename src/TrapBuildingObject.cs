/*
 * A trap that holds a set of pieces still until a balloon enters its trigger, then drops them.
 * When it fires, it turns on an area effector that pushes toward the balloon's side, makes the
 * pieces dynamic and solid, and arms their damage for two seconds. A balloon that arrives during a
 * time stop is stored in tpos, and Update fires the trap with it once time resumes. TimeStop
 * freezes the particle, the animation and the pieces and cancels the pending StopDamage. On resume
 * it restarts StopDamage if the trap had already fired.
 */
using System;
using System.Collections;
using UnityEngine;

public class TrapBuildingObject : ObjectController
{
    [SerializeField]
    private GameObject[] objects;

    [SerializeField]
    private GameObject effectArea;

    [SerializeField]
    private ParticleSystem particle;

    [SerializeField]
    private float force = 3f;

    /// <summary>
    /// Set when the trap fires and never cleared here, so the trap fires at most once and
    /// OnTriggerEnter2D ignores every later balloon.
    /// </summary>
    private bool isStart;

    /// <summary>
    /// isDelay and tpos hold a trigger that arrived while time was stopped, so Update can replay it
    /// with the balloon's position at that moment.
    /// </summary>
    private bool isDelay;

    [SerializeField]
    private bool isDirection = true;

    private Vector3 tpos = Vector3.zero;

    private Animation _ani;

    public override void Init()
    {
        objectName = "Trap";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        effectArea.SetActive(false);
        _ani = GetComponent<Animation>();
        // Pieces start kinematic so they hang in place, and with damage off so touching them
        // before the trap fires does no harm.
        for (int i = 0; i < objects.Length; i++)
        {
            if (objects[i].GetComponent<Rigidbody2D>() != null)
            {
                objects[i].GetComponent<Rigidbody2D>().isKinematic = true;
            }
            if (objects[i].GetComponent<DamageObject>() != null)
            {
                objects[i].GetComponent<DamageObject>().Init();
                objects[i].GetComponent<DamageObject>().isDamage = false;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (!isDelay && col.tag.Equals("balloon") && !isStart)
        {
            if (!isTimeStop)
            {
                TriggerEvent(col.gameObject.transform.position);
            }
            else
            {
                isDelay = true;
                tpos = col.gameObject.transform.position;
            }
        }
    }

    private void Update()
    {
        if (isDelay && !isTimeStop)
        {
            TriggerEvent(tpos);
            isDelay = false;
        }
    }

    private void TriggerEvent(Vector3 pos)
    {
        isStart = true;
        effectArea.SetActive(true);
        if (particle != null)
        {
            particle.Play();
        }
        if (_ani != null)
        {
            _ani.Stop();
        }
        // The sign of the push follows the balloon's side of the trap. With force 3, a balloon at
        // x=5 and a trap at x=2 give +3. A balloon at x=2 or less gives -3.
        if (isDirection)
        {
            if (pos.x - transform.position.x > 0f)
            {
                effectArea.GetComponent<AreaEffector2D>().forceMagnitude = force;
            }
            else
            {
                effectArea.GetComponent<AreaEffector2D>().forceMagnitude = -force;
            }
        }
        for (int i = 0; i < objects.Length; i++)
        {
            if (objects[i].GetComponent<Rigidbody2D>() != null)
            {
                objects[i].GetComponent<Rigidbody2D>().isKinematic = false;
            }
            // Colliders stop being triggers so the falling pieces collide instead of passing
            // through.
            if (objects[i].GetComponent<PolygonCollider2D>() != null)
            {
                objects[i].GetComponent<PolygonCollider2D>().isTrigger = false;
            }
            if (objects[i].GetComponent<DamageObject>() != null)
            {
                objects[i].GetComponent<DamageObject>().isDamage = true;
            }
        }
        // StopDamage ends the effector and the damage two seconds after firing.
        StartCoroutine("StopDamage");
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            if (particle != null)
            {
                particle.playbackSpeed = 0f;
            }
            if (_ani != null)
            {
                _ani.Stop();
            }
            for (int i = 0; i < objects.Length; i++)
            {
                if (objects[i].GetComponent<Rigidbody2D>() != null)
                {
                    objects[i].GetComponent<Rigidbody2D>().isKinematic = true;
                }
            }
            // Cancels StopDamage, because its WaitForSeconds cannot be paused; the resume branch
            // restarts it with a fresh two-second window.
            StopAllCoroutines();
        }
        else
        {
            if (particle != null)
            {
                particle.playbackSpeed = 1f;
            }
            // A trap that has not fired resumes its animation; a trap that has fired lets its
            // pieces fall again.
            if (!isStart)
            {
                if (_ani != null)
                {
                    _ani.Play();
                }
            }
            else
            {
                for (int j = 0; j < objects.Length; j++)
                {
                    if (objects[j].GetComponent<Rigidbody2D>() != null)
                    {
                        objects[j].GetComponent<Rigidbody2D>().isKinematic = false;
                    }
                }
                StartCoroutine("StopDamage");
            }
        }
    }

    private IEnumerator StopDamage()
    {
        // Uses scaled game time; after two seconds the effector shuts off and every piece stops
        // dealing damage, though the pieces stay dynamic.
        yield return new WaitForSeconds(2f);
        effectArea.SetActive(false);
        for (int i = 0; i < objects.Length; i++)
        {
            if (objects[i].GetComponent<DamageObject>() != null)
            {
                objects[i].GetComponent<DamageObject>().isDamage = false;
            }
        }
        yield break;
    }
}
