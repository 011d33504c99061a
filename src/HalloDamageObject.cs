/*
 * Applies an effect when the balloon touches this object: death, a timed shock, a timed hold or
 * ordinary damage, chosen by flags in that order. Collision and trigger contacts share the same
 * logic. Update ends a shock or hold after its time and returns the balloon to idle, while
 * FixedUpdate keeps a held balloon at holdSpawner. TimeStop freezes the timers, particles and
 * tweens.
 */
using UnityEngine;

public class HalloDamageObject : ObjectController {

	HalloGameController hcore;
	/// <summary>
	/// Marks where a held balloon is kept; it is moved to the balloon's position when a hold
	/// starts.
	/// </summary>
	[SerializeField] Transform holdSpawner;

    public bool isDeath;
    public bool isShock;
    public bool isHold;
    public bool isHoldPosMove;
    public bool isDamageEnable;

    public float shockTime;
    public float holdTime;
	/// <summary>
	/// Set on contact and cleared by Update, so a second contact during a running shock or hold is
	/// ignored.
	/// </summary>
	bool isShockEvent;
	bool isHoldEvent;
	float shockTimer;
	float holdTimer;

	public override void Init() {
		objectName = "DamageObject";
		// Init does not set isDamage, so contacts only act if isDamage is already true.
		isTimeStop = false;
        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();
        isShockEvent = false;
        isHoldEvent = false;
        holdTimer = 0;
        shockTimer = 0;
    }

    void Update()
    {
		if (isTimeStop)
			return;
			
		// Shock is checked first, so only one of the two timers advances per frame. With shockTime
		// 2, the shock ends on the first frame whose accumulated time exceeds 2 seconds, and the
		// timer then resets to 0.
		if(isShockEvent)
        {
            shockTimer += Time.deltaTime;
            if (shockTimer > shockTime)
            {
                shockTimer = 0;
                isShockEvent = false;
                hcore.balloon.SetIdle();
            }
        }
		else if(isHoldEvent)
        {
            holdTimer += Time.deltaTime;
            if (holdTimer > holdTime)
            {
                hcore.balloon.SetIdle();
                holdTimer = 0;
                isHoldEvent = false;
            }
        }
    }

	void FixedUpdate () {
        // Runs only while a hold started here is active and the balloon is still in STATE_HOLD,
        // overriding its position every physics step.
        if(holdSpawner != null && isHoldEvent && hcore.balloon._state == BalloonController.BalloonState.STATE_HOLD && isHoldPosMove)
        {
            hcore.balloon.transform.position = holdSpawner.position;
        }
	}

    void OnCollisionEnter2D(Collision2D col) {
        if (col.gameObject.tag.Equals("balloon") && isDamage && hcore != null) {
            if(isDeath) {
                hcore.DeathEvent(Vector3.zero);
            } else if(isShock) {
                if(!isShockEvent) {
                    hcore.balloon.SetShock();
                    isShockEvent = true;
                }
            } else if(isHold) {
                if(!isHoldEvent) {
                    if(holdSpawner != null && isHoldPosMove)
                    {
                        // Captures the contact point so FixedUpdate keeps the balloon where it was
                        // caught.
                        holdSpawner.position = hcore.balloon.transform.position;
                    }

                    hcore.balloon.SetHold(false);
                    isHoldEvent = true;
                }
            } else {
                hcore.DamageEvent(transform.position);
            }

            // Runs after any of the four effects, so a single-use object disappears on its first
            // qualifying contact.
            if (isDamageEnable)
            {
                gameObject.SetActive(false);
            }
        }
    }

	void OnTriggerEnter2D(Collider2D col) {
		// Mirrors OnCollisionEnter2D so the object works with either a trigger or a solid
		// collider.
		if (col.gameObject.tag.Equals("balloon") && isDamage && hcore != null) {
            if (isDeath) {
                hcore.DeathEvent(Vector3.zero);
            } else if (isShock) {
                if (!isShockEvent) {
                    hcore.balloon.SetShock();
                    isShockEvent = true;
                }
            } else if (isHold) {
                if (!isHoldEvent) {
                    if (holdSpawner != null && isHoldPosMove)
                    {
                        holdSpawner.position = hcore.balloon.transform.position;
                    }

                    hcore.balloon.SetHold(false);
                    isHoldEvent = true;
                }
            } else {
                hcore.DamageEvent(transform.position);
            }

            if (isDamageEnable)
            {
                gameObject.SetActive(false);
            }
        }
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;

		if(b) {
			// Particle
			if(GetComponentInChildren<ParticleSystem>() != null) {
				// Only the first child particle system found is paused.
				GetComponentInChildren<ParticleSystem>().playbackSpeed = 0;
			}
			
			// TweenScale
			if(GetComponent<TweenScale>() != null) {
				GetComponent<TweenScale> ().enabled = false;
			}
			
			// TweenRotation
			if(GetComponent<TweenRotation>() != null) {
				GetComponent<TweenRotation> ().enabled = false;
			}
		} else {
			// Particle
			if(GetComponentInChildren<ParticleSystem>() != null) {
				GetComponentInChildren<ParticleSystem>().playbackSpeed = 1;
			}
			
			// TweenScale
			if(GetComponent<TweenScale>() != null) {
				GetComponent<TweenScale> ().enabled = true;
			}
			
			// TweenRotation
			if(GetComponent<TweenRotation>() != null) {
				GetComponent<TweenRotation> ().enabled = true;
			}	
		}
    }

}
