/*
 * A flower trap. The first balloon trigger after Init plays its attack animation and then switches
 * to attack_idle, while body collisions deal damage directly. One-time setup finds the Animation,
 * initializes the child damage object and registers three clips, and every Init resets the trap to
 * idle.
 */
using System.Collections;
using UnityEngine;

public class HalloFlowerObject : ObjectController {

	HalloGameController hcore;
	[SerializeField] HalloDamageObject damageObj;
    Animation _ani;

    [SerializeField] AnimationClip[] clips;

    bool isinit;
    bool isTrapOpen;

	public override void Init() {
		objectName = "Flower";
		isDamage = true;
		isTimeStop = false;
        isTrapOpen = false;

        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();

        if (!isinit)
        {
            _ani = GetComponent<Animation>();
            if (_ani == null)
            {
                _ani = GetComponentInChildren<Animation>();
            }
            if (_ani != null)
            {
                _ani.Play();
                _ani.Stop();
            }

            damageObj.Init();
            _ani.AddClip(clips[0], "idle");
            _ani.AddClip(clips[1], "attack");
            _ani.AddClip(clips[2], "attack_idle");

        }

        _ani.Play("idle");
        isinit = true;
	}

    void OnCollisionEnter2D(Collision2D col) {
        if (col.gameObject.tag.Equals("balloon")) {
            hcore.DamageEvent(transform.position);
        }
    }

	void OnTriggerEnter2D(Collider2D col) {
        if (hcore.balloon._state == BalloonController.BalloonState.STATE_DEATH ||
            hcore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            return;

        // isTrapOpen limits the attack to once per Init, and no attack starts during a time stop.
        if (col.gameObject.tag.Equals("balloon") && !isTimeStop && !isTrapOpen) {
            isTrapOpen = true;
			StartCoroutine ("StartDamage");
		}
	}

	IEnumerator StartDamage() {
        _ani.Play("attack");

        // After 0.8 seconds the animation switches to attack_idle; this wait does not check
        // isTimeStop.
        yield return new WaitForSeconds (0.8f);

        _ani.Play("attack_idle");
    }

	public override void TimeStop(bool b)
	{
		isTimeStop = b;

		if (b) {
			if (_ani != null)
			{
				// Disabling the Animation component freezes the current pose rather than stopping
				// it.
				_ani.enabled = false;
			}

			if (GetComponentInChildren<ParticleSystem>() != null) {
				GetComponentInChildren<ParticleSystem>().playbackSpeed = 0;
			}
		} else {
			if (_ani != null)
			{
				_ani.enabled = true;
			}

			if (GetComponentInChildren<ParticleSystem>() != null) {
				GetComponentInChildren<ParticleSystem>().playbackSpeed = 1;
			}
		}
	}

}
