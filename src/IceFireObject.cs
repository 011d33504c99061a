/*
 * Runs a fire hazard that freezes a balloon entering its trigger for iceTimer seconds. Time stop
 * halts its animation, its area effector and all child particles.
 */
using UnityEngine;

public class IceFireObject : ObjectController {

	public float iceTimer = 3f;

	Animation _ani;

	public override void Init() {
		objectName = "IceFire";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		_ani = GetComponent<Animation> ();
	}

	void OnTriggerEnter2D(Collider2D col) {
		// A balloon that has already died or cleared the stage is not frozen.
		if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || 
			gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
			return;
		if (col.tag.Equals ("balloon")) {
			gamecore.FrozenEvent (iceTimer);
		}
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			_ani.Stop ();
			// The effector is optional; it is toggled only when a child has one.
			if (GetComponentInChildren<AreaEffector2D>() != null)
				GetComponentInChildren<AreaEffector2D> ().enabled = false;
			foreach (ParticleSystem ptc in GetComponentsInChildren<ParticleSystem>()) {
				// A playback speed of 0 holds particles in place, and 1 resumes them at normal
				// speed.
				ptc.playbackSpeed = 0;
			}
		} else {
			_ani.Play ();
			if (GetComponentInChildren<AreaEffector2D>() != null)
				GetComponentInChildren<AreaEffector2D> ().enabled = true;
			foreach (ParticleSystem ptc in GetComponentsInChildren<ParticleSystem>()) {
				ptc.playbackSpeed = 1;
			}
		}
	}
}
