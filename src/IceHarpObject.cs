/*
 * Runs a harp that reacts while a balloon stays in its trigger. It plays the damage clip, mutes
 * its ambient particles and, after wtime seconds, launches three spirits at the balloon every 5
 * seconds. Leaving the trigger clears isDamage, cancels the volleys and restores the idle state
 * once time is running. Time stop freezes the animation and particles and cancels coroutines.
 * Resume restarts ShotSpirit with a 4-second delay, and that loop only fires if the balloon is
 * still inside.
 */
using UnityEngine;
using System.Collections;

public class IceHarpObject : ObjectController {

	public Animation _ani;
	public AnimationClip idle;
	public AnimationClip damage;

	public ParticleSystem shot_ptc;
	public ParticleSystem ptc;
	public ParticleSystem ptc2;

	public Transform spawner;

	public GameObject spirit;

	float wtime = 1f;

	public override void Init() {
		objectName = "IceHarp";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		// Clips are registered by name, so Play("idle") and Play("damage") can find them.
		_ani.AddClip (idle, "idle");
		_ani.AddClip (damage, "damage");
		_ani.Play("idle");
	}

	void OnTriggerStay2D(Collider2D col) {
		if (col.gameObject.tag.Equals ("balloon")) {
			if (!isTimeStop && !isDamage) {
				isDamage = true;
				// The first volley comes 1 s after contact. After a time-stop resume, wtime is 4 s
				// instead.
				wtime = 1f;
				_ani.Play ("damage");
				StartCoroutine ("ShotSpirit");
			}
		}
	}

	void OnTriggerExit2D(Collider2D col) {
		if (col.gameObject.tag.Equals ("balloon")) {
			isDamage = false;
			// Stops both an active ShotSpirit and any earlier WaitExitEvent before starting a new
			// one.
			StopAllCoroutines ();
			StartCoroutine ("WaitExitEvent");
		}
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			_ani.enabled = false;
			shot_ptc.playbackSpeed = 0;
			ptc.playbackSpeed = 0;
			ptc2.playbackSpeed = 0;
			StopAllCoroutines ();
		} else {
			_ani.enabled = true;
			shot_ptc.playbackSpeed = 1;
			ptc.playbackSpeed = 1;
			ptc2.playbackSpeed = 1;
			wtime = 4f;
			StartCoroutine ("ShotSpirit");
		}
	}

	IEnumerator ShotSpirit() {
		yield return new WaitForSeconds (wtime);
		// Re-checks isDamage each cycle, so leaving the trigger ends the volleys after the current
		// wait.
		while (isDamage) {
			shot_ptc.time = 0;
			shot_ptc.Play ();
			// Ambient emission is turned off while shooting, and WaitExitEvent turns it back on.
			ptc.emissionRate = 0f;
			ptc2.emissionRate = 0f;
			for (int i = 0; i < 3; ++i) {
				GameObject go = Instantiate (spirit) as GameObject;
				go.SetActive (true);
				go.transform.parent = transform;
				go.transform.localPosition = spawner.localPosition;
				go.transform.localScale = Vector3.one;
				// Each spirit gets a random base scale of 0.6–0.8. Its tween wobbles between
				// slightly wide and slightly tall.
				float rst = Random.Range (0.6f, 0.8f);
				go.GetComponent<TweenScale> ().from = new Vector3 (rst, rst * 1.05f, 1f);
				go.GetComponent<TweenScale> ().to = new Vector3 (rst * 1.05f, rst, 1f);
				Vector3 targetPos = gamecore.balloon.transform.position;
				// Mirrors the spirit about y when the balloon is to its right, so it faces its
				// target.
				if (targetPos.x - go.transform.position.x > 0)
					go.transform.localEulerAngles = new Vector3 (0, 180, 0);
				SpiritObject sp = go.GetComponent<SpiritObject> ();
				sp.Init ();
				// With i = 0, 1 and 2, the y offset is +2, 0 and −2, spreading the three spirits
				// vertically around the balloon.
				sp.SetTarget (gamecore.balloon.transform.position + new Vector3 (0, -2 * (i - 1), 0));
			}
			yield return new WaitForSeconds (5f);
		}
	}

	IEnumerator WaitExitEvent() {
		// Waits until time is running, so idle does not play during a time stop.
		while (isTimeStop)
			yield return new WaitForEndOfFrame ();
		_ani.Play ("idle");
		ptc.emissionRate = 1f;
		ptc2.emissionRate = 1f;
	}

}
