/*
 * An eagle that, once the balloon enters its trigger, chases the balloon's current position at
 * speed units per second for maxTime seconds. It then flies back to startpos; within 0.2 units it
 * snaps there and restores its original rotation and the idle clip. Hitting the balloon deals
 * damage and ends the chase at once. The chase also ends when the balloon clears or dies.
 */
using UnityEngine;

public class EagleObject : ObjectController {

	public float speed = 4;
	public float maxTime = 5;

	private Vector3 startpos;
	private Vector3 angleVec;

	private bool isFly = false;
	private float timer = 0;

	public AnimationClip idle;
	public AnimationClip fly;

	private Animation ani;

	void Update () {
		if (isFly && !isTimeStop ) {
            if (gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR || gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
            {
                timer = maxTime + 1;
            }
            if (timer >= maxTime) {
				Vector3 moveVec = (startpos - transform.position).normalized * speed * Time.deltaTime;

				transform.position = transform.position + moveVec;

				// Rotation follows horizontal travel: 180 degrees about y when moving right, zero
				// otherwise.
				if (moveVec.x > 0) {
					transform.localEulerAngles = new Vector3 (0, 180, 0);
				} else {
					transform.localEulerAngles = new Vector3 (0, 0, 0);
				}

				if (Vector3.Distance (startpos, transform.position) < 0.2f) {
					transform.position = startpos;
					transform.eulerAngles = angleVec;
					isFly = false;

					ani.clip = ani.GetClip("idle");
					ani.Play ();
				}
			} else {
				timer += Time.deltaTime;

				Vector3 moveVec = (gamecore.balloon.transform.position - transform.position).normalized * speed * Time.deltaTime;

				if (moveVec.x > 0) {
					transform.localEulerAngles = new Vector3 (0, 180, 0);
				} else {
					transform.localEulerAngles = new Vector3 (0, 0, 0);
				}

				transform.position = transform.position + moveVec;
            
                if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR) {
                    timer = maxTime;
                }
			}
		}
	}

	void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.tag.Equals ("balloon")) {
			gamecore.DamageEvent (transform.position);
			// Setting timer to maxTime switches Update straight to the return leg.
			timer = maxTime;
		}
	}


	void OnTriggerEnter2D(Collider2D col) {
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
        {
            return;
        }
        // isFly blocks a new flight until the eagle is back at startpos, which is recorded here as
        // the return target.
        if (col.tag.Equals ("balloon") && !isFly && !isTimeStop) {
			isFly = true;
			timer = 0;

			startpos = transform.position;

			ani.clip = ani.GetClip("fly");
			ani.Play ();
		}

	}

	public override void Init() {
		objectName = "Eagle";
		isDamage = true;
		isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		angleVec = transform.eulerAngles;

		ani = GetComponent<Animation> ();
		// Clips are registered under the names that Update and OnTriggerEnter2D look up.
		ani.AddClip(idle, "idle");
		ani.AddClip(fly, "fly");

		ani.clip = ani.GetClip ("idle");
		ani.Play ();

	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			
			// Disabling the Animation component stops clip playback. Movement already halts
			// because Update checks isTimeStop.
			ani.enabled = false;

		} else {
			ani.enabled = true;
		}
	}
}
