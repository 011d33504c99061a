/*
 * Runs a statue that, while a balloon stays in its trigger, fades in red eyes, raises an ice
 * barrier for 3 seconds and then fades back. This cycle is driven by StartDamage and is locked by
 * isDamage. Update freezes the balloon every frame while both the separate TriggerCheck flag and
 * isDamage are set. StartDamage resets that TriggerCheck flag when the cycle ends. Time stop
 * pauses the cycle through isTimeStop checks inside each loop, rather than by stopping the
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class IceStatueObject : ObjectController {

	[SerializeField]
	private GameObject ice;
	[SerializeField]
	private TriggerCheck trigger;
	[SerializeField]
	private SpriteRenderer redEye;
	[SerializeField]
	private SpriteRenderer mouse;
	[SerializeField]
	private ParticleSystem ptc;
	[SerializeField]
	private float frozenTimer = 3f;

	public override void Init() {
		objectName = "IceStatue";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		ice.SetActive (false);
		// Hides the mouth sprite by setting its alpha to zero.
		mouse.color = new Color (1, 1, 1, 0);
	}

	void Update() {
		// Skips freezing while the balloon is cleared, immortal, dead, already frozen or shielded.
		if (gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR ||
			gamecore.balloon._state == BalloonController.BalloonState.STATE_IMMORTAL ||
			gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH ||
			gamecore.balloon._state == BalloonController.BalloonState.STATE_FROZEN ||
			gamecore.balloon.isShield)
			return;
		if (trigger.isTrigger && isDamage) {
			// Calls FrozenEvent on every qualifying frame, not only once.
			gamecore.FrozenEvent (frozenTimer);
		}
	}

	void OnTriggerStay2D(Collider2D col) {
		if (col.gameObject.tag.Equals ("balloon")) {
			if (!isDamage && !isTimeStop) {
				isDamage = true;
				StartCoroutine ("StartDamage");
			}
		}
	}

	IEnumerator StartDamage() {
		bool isRun = true;
		// Starts from the eyes' current alpha. From 0, a rate of 2 per second reaches full alpha
		// in 0.5 s, with the mouth at half of that.
		float timer = redEye.color.a;
		while (isRun) {
			if (!isTimeStop) {
				timer += Time.deltaTime * 2.0f;
				redEye.color = new Color (1, 1, 1, timer);
				mouse.color = new Color (1, 1, 1, timer * 0.5f);
				if (timer >= 1f)
					isRun = false;
			}
			yield return new WaitForEndOfFrame ();
		}
		ptc.time = 0;
		ptc.Play ();
		ice.SetActive (true);
		ice.GetComponent<TweenAlpha> ().PlayForward ();
		// The ice collider is only enabled during the 3-second hold.
		ice.GetComponent<BoxCollider2D> ().enabled = true;
		isRun = true;
		timer = 0;
		while (isRun) {
			if (!isTimeStop) {
				timer += Time.deltaTime;
				// Counts 3 seconds of unpaused time, so a time stop lengthens the hold.
				if (timer > 3) {
					isRun = false;
				}
			}
			yield return new WaitForEndOfFrame ();
		}
		ice.GetComponent<TweenAlpha> ().PlayReverse ();
		ice.GetComponent<BoxCollider2D> ().enabled = false;
		isRun = true;
		// The fade-out starts at full alpha and takes 1 s to reach zero.
		timer = 1f;
		while (isRun) {
			if (!isTimeStop) {
				timer -= Time.deltaTime;
				redEye.color = new Color (1, 1, 1, timer);
				mouse.color = new Color (1, 1, 1, timer * 0.5f);
				if (timer <= 0) {
					isRun = false;
				}
			}
			yield return new WaitForEndOfFrame ();
		}
		ice.SetActive (false);
		// Clears the trigger flag and the lock, so a later stay can start a new cycle.
		trigger.isTrigger = false;
		isDamage = false;
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			ptc.playbackSpeed = 0;
		} else {
			ptc.playbackSpeed = 1;
		}
	}
}
