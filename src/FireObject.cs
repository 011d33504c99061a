/*
 * Flame hazard tied to the shared time stop. Init caches the GameController and the first
 * Animation found. Update keeps that animation looping while time runs. A balloon entering the
 * trigger raises DamageEvent at the flame, or DeathEvent when isDeath is set. TimeStop halts the
 * animation, the TweenScale and the child particle systems, and undoes each on resume.
 */
using UnityEngine;

// Flame of the temple obstacles: hurts the balloon on touch, freezes with the time stop.
public class FireObject : ObjectController {

	[SerializeField] bool isDeath;

	Animation _ani;
	bool isTsEnable;

	public override void Init() {
		objectName = "Fire";
		isDamage = true;
		isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		_ani = GetComponentInChildren<Animation>();
		if (_ani == null) {
			_ani = GetComponent<Animation>();
		}
	}

	void Update() {
		if (_ani != null && !_ani.isPlaying && !isTimeStop) {
			_ani.Play();
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (gamecore == null || isTimeStop)
			return;
		if (col.tag.Equals("balloon")) {
			if (!isDeath) {
				gamecore.DamageEvent(transform.position);
			} else {
				gamecore.DeathEvent(Vector3.zero);
			}
		}
	}

	public override void TimeStop(bool b) {
		// Set first, so Update, which restarts any stopped animation, leaves it stopped during the
		// freeze.
		isTimeStop = b;
		if (b) {
			if (_ani != null) {
				_ani.Stop();
			}
			if (GetComponent<TweenScale>() != null) {
				// The tween's own enabled state is remembered, so resuming restores it rather than
				// always turning it on.
				isTsEnable = GetComponent<TweenScale>().enabled;
				GetComponent<TweenScale>().enabled = false;
			}
			foreach (ParticleSystem ptc in GetComponentsInChildren<ParticleSystem>()) {
				ptc.playbackSpeed = 0;
			}
		} else {
			if (_ani != null) {
				_ani.Play();
			}
			if (GetComponent<TweenScale>() != null) {
				GetComponent<TweenScale>().enabled = isTsEnable;
			}
			foreach (ParticleSystem ptc in GetComponentsInChildren<ParticleSystem>()) {
				ptc.playbackSpeed = 1;
			}
		}
	}
}
