/*
 * Runs a projectile that damages a balloon it touches and destroys itself after 10 seconds of
 * unpaused time. Time stop freezes its physics and any rotation tween on it.
 */
using UnityEngine;

public class IceBallObject : ObjectController {

	bool isKinematic;
	Rigidbody2D body;
	float timer;
	/// <summary>
	/// The lifetime counter only advances while time is running, so pauses extend its life.
	/// </summary>
	void Update() {
		if (!isTimeStop) {
			timer += Time.deltaTime;
			if (timer > 10)
				Destroy (gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.tag.Equals ("balloon")) {
			gamecore.DamageEvent (transform.position);
		}
	}

	/// <summary>
	/// Init must run before TimeStop, because body is only assigned here.
	/// </summary>
	public override void Init() {
		objectName = "IceBall";
		isDamage = true;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		body = GetComponent<Rigidbody2D> ();
	}
	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			// Saves the current kinematic flag so that resuming restores it instead of forcing it
			// to dynamic.
			isKinematic = body.isKinematic;
			body.isKinematic = true;
			if (gameObject.GetComponent<TweenRotation> () != null) {
				gameObject.GetComponent<TweenRotation> ().enabled = false;
			}
		} else {
			body.isKinematic = isKinematic;
			if (gameObject.GetComponent<TweenRotation> () != null)
				gameObject.GetComponent<TweenRotation> ().enabled = true;
		}
	}
}
