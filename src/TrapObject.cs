/*
 * A hazard that damages the balloon on solid contact. When the balloon enters its trigger, the
 * hazard plays its animation and shows its particle after waitTime seconds of unpaused time. The
 * trigger is ignored once the balloon is dead or cleared, and isTrapOpen lets the delayed start
 * happen only once. TimeStop pauses the delay count, the animation and a particle found in its
 * children.
 */
using System;
using System.Collections;
using UnityEngine;

public class TrapObject : ObjectController
{
    private Animation _ani;

    [SerializeField]
    private string aniName;

    [SerializeField]
    private ParticleSystem ptc;

    public float waitTime;

    private bool isTrapOpen;

    public override void Init()
    {
        objectName = "TrapObject";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        _ani = GetComponent<Animation>();
        // Falls back to an Animation on a child when this object has none.
        if (_ani == null)
        {
            _ani = GetComponentInChildren<Animation>();
        }
        if (_ani != null)
        {
            // Play followed at once by Stop leaves the clip rewound to its start, so the trap sits
            // still until StartTrap plays it.
            _ani.Play();
            _ani.Stop();
        }
        if (ptc != null)
        {
            ptc.gameObject.SetActive(false);
        }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag.Equals("balloon"))
        {
            // Reports damage at the trap's own position, not the contact point.
            gamecore.DamageEvent(transform.position);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
        {
            return;
        }
        if (col.gameObject.tag.Equals("balloon") && !isTimeStop && !isTrapOpen)
        {
            isTrapOpen = true;
            StartCoroutine("StartTrap");
        }
    }

    private IEnumerator StartTrap()
    {
        bool b = true;
        float t = 0f;
        // Only unpaused frames count. With waitTime 0.5, a one-second pause midway adds nothing,
        // so the trap opens after 0.5 s of running time.
        while (b)
        {
            if (!isTimeStop)
            {
                t += Time.deltaTime;
                if (t > waitTime)
                {
                    _ani.Play();
                    if (ptc != null)
                    {
                        ptc.gameObject.SetActive(true);
                    }
                    b = false;
                }
            }
            yield return new WaitForEndOfFrame();
        }
        yield break;
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            if (_ani != null)
            {
                // With a named state, only that state's speed is zeroed; otherwise the whole
                // Animation component is disabled.
                if (aniName != null && !aniName.Equals(string.Empty))
                {
                    _ani[aniName].speed = 0f;
                }
                else
                {
                    _ani.enabled = false;
                }
            }
            // Looked up on each call and independent of ptc; GetComponentInChildren skips inactive
            // objects, so a still-hidden ptc is not found.
            if (GetComponentInChildren<ParticleSystem>() != null)
            {
                GetComponentInChildren<ParticleSystem>().playbackSpeed = 0f;
            }
        }
        else
        {
            if (_ani != null)
            {
                if (aniName != null && !aniName.Equals(string.Empty))
                {
                    _ani[aniName].speed = 1f;
                }
                else
                {
                    _ani.enabled = true;
                }
            }
            if (GetComponentInChildren<ParticleSystem>() != null)
            {
                GetComponentInChildren<ParticleSystem>().playbackSpeed = 1f;
            }
        }
    }
}
