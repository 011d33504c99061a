/*
 * A trap that springs once when the balloon enters its trigger and damages the balloon on a solid
 * collision. Init finds the Animation on this object or a child, then holds the named clip at time
 * 0 with speed 0 and hides the particles. The first balloon trigger outside time stop sets
 * isTrapOpen, plays the clip at normal speed and shows the particles. TimeStop freezes the clip
 * and child particle playback, then restores them.
 */
using UnityEngine;

public class HalloTrapObject : ObjectController
{
    HalloGameController hcore;

    Animation _ani;
    [SerializeField] string aniName;
    [SerializeField] ParticleSystem ptc;

    bool isinit = false;
    bool isTrapOpen;

    public override void Init()
    {
        objectName = "TrapObject";
        isDamage = true;
        isTimeStop = false;

        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();

        _ani = GetComponent<Animation>();
        if (_ani == null)
            _ani = GetComponentInChildren<Animation>();


        if(_ani != null)
        {
            _ani.Play();
            _ani.Stop();
            // Enabling the state at time 0 with speed 0 keeps the clip sampled at its start pose
            // without advancing.
            _ani[aniName].speed = 0f;
            _ani[aniName].enabled = true;
            _ani[aniName].time = 0f;
        }

        isTrapOpen = false;

        if(ptc != null)
        {
            ptc.time = 0f;
            ptc.gameObject.SetActive(false);
        }

        isinit = true;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag.Equals("balloon"))
        {
            // Damage comes from the solid collision, separate from the trigger that opens the
            // trap, and is not gated by isTrapOpen or time stop.
            hcore.DamageEvent(transform.position);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (hcore.balloon._state == BalloonController.BalloonState.STATE_DEATH || hcore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            return;
        if (col.gameObject.tag.Equals("balloon") && !isTimeStop && !isTrapOpen)
        {
            // isTrapOpen is set only here and reset by Init, so the trap springs once per Init.
            isTrapOpen = true;

            _ani[aniName].speed = 1f;
            _ani.Play();

            if(ptc != null)
            {
                ptc.gameObject.SetActive(true);
            }
        }
    }


    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if(b)
        {
            if(_ani != null)
            {
                // If a clip name is set, only that clip's speed is frozen; otherwise the whole
                // Animation is disabled.
                if(aniName != null && !aniName.Equals(string.Empty))
                {
                    _ani[aniName].speed = 0f;
                }
                else
                {
                    _ani.enabled = false;
                }
            }
            if(GetComponentInChildren<ParticleSystem>() != null)
            {
                GetComponentInChildren<ParticleSystem>().playbackSpeed = 0f;
            }
        }
        else
        {
            if (_ani != null)
            {
                // Speed 1 is restored only for a trap that has opened, so an unsprung trap keeps
                // its clip at speed 0 and the Animation is just re-enabled.
                if (aniName != null && !aniName.Equals(string.Empty) && isTrapOpen)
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
