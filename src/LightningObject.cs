/*
 * Runs a pooled lightning bolt. Init creates its particle child and deactivates it. Play
 * reactivates it with a fresh scale tween. A collision damages a balloon, hides the bolt and plays
 * the burst. The Destroy coroutine then deactivates it 0.7 s later and resets it for reuse. A bolt
 * that has been alive for over 5 seconds of unpaused time is also sent to Destroy.
 */
using UnityEngine;
using System.Collections;

public class LightningObject : ObjectController {

	public GameObject actObject;
	public GameObject ptc;

	ParticleSystem particles;

	public bool alive;
	float timer;

	void Update() {
		if (alive) {
			if (!isTimeStop) {
				timer += Time.deltaTime;
				// The timer is only cleared inside Destroy, so this branch stays true until the
				// bolt is deactivated.
				if (timer > 5f) {
					StartCoroutine ("Destroy");
				}
			}
		}
	}

	void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.tag.Equals ("balloon")) {
			gamecore.DamageEvent (transform.position);
		}
		// Any collision ends the bolt, not only a hit on the balloon.
		particles.Play ();
		GetComponent<BoxCollider2D> ().enabled = false;
		// Freezes the bolt where it hit, so the particle burst stays at the impact point.
		GetComponent<Rigidbody2D> ().isKinematic = true;
		GetComponent<SpriteRenderer>().enabled = false;
		if (actObject != null)
			actObject.SetActive (false);
		StartCoroutine ("Destroy");
	}

	public override void Init() {
		objectName = "Lightning";
		isDamage = true;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		if (ptc != null) {
			GameObject part = Instantiate (ptc) as GameObject;
			part.transform.parent = transform;
			part.transform.position = transform.position;
			// Play and Destroy both use particles, so ptc must be assigned for the bolt to be
			// usable.
			particles = part.GetComponent<ParticleSystem> ();
			particles.Stop ();
		}
		// Starts hidden, and Play shows it.
		gameObject.SetActive (false);
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			GetComponent<Rigidbody2D> ().isKinematic = true;
			GetComponent<TweenScale> ().enabled = false;
		} else {
			GetComponent<Rigidbody2D>().isKinematic = false;
			GetComponent<TweenScale> ().enabled = true;
		}
	}

	public void Play() {
		alive = true;
		gameObject.SetActive (true);
		GetComponent<BoxCollider2D> ().enabled = true;
		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<SpriteRenderer>().enabled = true;
		particles.Stop ();
		// Rewinds the tween before playing it, so each reuse grows from the start.
		GetComponent<TweenScale> ().ResetToBeginning ();
		GetComponent<TweenScale> ().PlayForward ();
	}

	/// <summary>
	/// Named Destroy, but it only deactivates the bolt and resets its timer, particles and rotation
	/// for reuse.
	/// </summary>
	IEnumerator Destroy() {
		// A bolt that is not alive has nothing to reset.
		if (!alive)
			yield break;
		yield return new WaitForSeconds (0.7f);
		alive = false;
		timer = 0;
		particles.time = 0;
		particles.Stop ();
		transform.eulerAngles = Vector3.zero;
		gameObject.SetActive (false);
	}
}
