/*
 * Freezes this object's particles and rotation tween during time stop and resumes them afterwards;
 * it sets no damage behaviour.
 */
using UnityEngine;

public class MagicionObject : ObjectController {

	[SerializeField]
	private TweenRotation tweenrot;
	[SerializeField]
	private ParticleSystem particle;

	public override void Init() {
		objectName = "Magicion";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			// A playback speed of 0 pauses the particles in place, and 1 resumes them at normal
			// speed.
			particle.playbackSpeed = 0f;
			tweenrot.enabled = false;
		} else {
			particle.playbackSpeed = 1f;
			tweenrot.enabled = true;
		}
	}

}
