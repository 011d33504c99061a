/*
 * Moves a bumper car back and forth along x. Move waits a random 1 to 4 seconds, flips the
 * direction, and aims at a point half the move area's width to one side of this object's own
 * position. FixedUpdate then steps the car there and restarts Move on arrival. The car is turned
 * 180° about y to face its heading, and that turn also sets the eye's reverse flag. Tracking
 * follows the balloon's x until the balloon dies or is damaged. Nothing moves while time is
 * stopped or while the car is far from the camera.
 */
using UnityEngine;
using System.Collections;

public class BumpercarObject : ObjectController {

	Vector3 target;
	Vector3 moveVec;
	Vector2 vel;
	RaycastHit2D ray;

	public Transform carTrans;
	[SerializeField] TweenRotation stick;
	[SerializeField] GameObject effect;
	[SerializeField] ParticleSystem ptc;
	[SerializeField] BalloonStoker eye;

	public float speed = 5f;
	public bool moveright = true;
	public BoxCollider2D moveArea;

	enum MouseType {
		IDLE,
		MOVE,
		TRACKING
	}; MouseType p_type;
	
	void FixedUpdate() {
		if (isTimeStop) {
			return;
		}
		
		Vector3 camPos = camTrans.position;
		// Squared distance avoids a square root. The limit of 600 is about 24.5 units, and cars at
		// or beyond that range from the camera stay still.
		if ((camPos.x - carTrans.position.x) * (camPos.x - carTrans.position.x) +
			(camPos.y - carTrans.position.y) * (camPos.y - carTrans.position.y) >= 600f) {
			return;
		}

		Vector3 euler = carTrans.localEulerAngles;
		if (euler.y != 0f) {
			eye.isReverce = true;
		} else {
			eye.isReverce = false;
		}

		if (p_type == MouseType.MOVE) {
			carTrans.localPosition += moveVec * speed * Time.fixedDeltaTime;
			
			// Only x is compared, with a 0.3 tolerance. At speed 5 and a 0.02 s step the car moves
			// 0.1 per step, so it cannot pass over the band.
			if (Mathf.Abs(carTrans.position.x - target.x) < 0.3f) {
				p_type = MouseType.IDLE;
				StartCoroutine ("Move");
			}
		} else if (p_type == MouseType.TRACKING) {			
			carTrans.localPosition += moveVec * speed * Time.fixedDeltaTime;
		}
	}
		
	void OnTriggerEnter2D(Collider2D col) {
		if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH && gamecore.balloon._state == BalloonController.BalloonState.STATE_DAMAGE) {
			return;
		}
		
	}

	void OnTriggerExit2D(Collider2D col) {
		// When the balloon leaves, isDamage is reset and the idle-then-move cycle restarts, unless
		// time is stopped.
		if (col.tag.Equals ("balloon")) {
			isDamage = false;

			if (!isTimeStop) {
				StopAllCoroutines ();
				StartCoroutine ("Move");
			}
		}
	}

	public override void Init() {
		objectName = "Bumpercar";
		isDamage = false;
		isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		camTrans = Camera.main.transform;

		p_type = MouseType.IDLE;

		StartCoroutine ("Move");
	}

	public override void TimeStop(bool b) {
		this.isTimeStop = b;

		if (b) {
			stick.enabled = false;
			eye.enabled = false;
			effect.GetComponent<TweenAlpha>().enabled = false;
			effect.GetComponent<TweenScale>().enabled = false;
			ptc.playbackSpeed = 0f;
		} else {
			stick.enabled = true;
			eye.enabled = true;
			effect.GetComponent<TweenAlpha>().enabled = true;
			effect.GetComponent<TweenScale>().enabled = true;
			ptc.playbackSpeed = 1f;
		}
	}
	
	IEnumerator Move() {
		p_type = MouseType.IDLE;
		bool b = true;
		float timer = Random.Range(1f, 4f);
		
		while (b) {
			if (!isTimeStop) {
				timer -= Time.deltaTime;
				if (timer <= 0f) {
					b = false;
				}
			}
			yield return new WaitForEndOfFrame();
		}
		
		moveright = !moveright;

		p_type = MouseType.MOVE;
		float x = moveArea.size.x;
		
		// Targets are measured from this object's transform, not the car, so the car swings around
		// a fixed centre. With a width of 4 it alternates between centre minus 2, when moveright
		// is true, and centre plus 2.
		if (moveright) {
			target = transform.position + new Vector3(-x * 0.5f, 0f, 0f);
		} else {
			target = transform.position + new Vector3(x * 0.5f, 0f, 0f);
		}
		moveVec = (target - carTrans.position).normalized;
		
		if (moveVec.x > 0f) {
			carTrans.localEulerAngles = new Vector3(0f, 180f, 0f);
		} else {
			carTrans.localEulerAngles = new Vector3(0f, 0f, 0f);
		}
	}
	
	IEnumerator Tracking() {
		p_type = MouseType.TRACKING;

		isDamage = true;
		while (isDamage) {
			if (!isTimeStop) {
				// Only the balloon's x is kept and the y of moveVec is dropped, so tracking is
				// purely horizontal. The heading is refreshed every 0.1 s.
				target = new Vector3(gamecore.balloon.transform.position.x, 0f, 0f);
				moveVec = target - carTrans.position;
				moveVec = new Vector3(moveVec.x, 0f, 0f);
				moveVec.Normalize();
				
				if (moveVec.x > 0f) {
					carTrans.localEulerAngles = new Vector3(0f, 180f, 0f);
				} else {
					carTrans.localEulerAngles = new Vector3(0f, 0f, 0f);
				}

				if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_DAMAGE) {
					isDamage = false;
				}
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
}
