/*
 * A hidden item that, once released, falls with rotation and a parachute tween and gives the
 * balloon one random power-up on contact. Init hides it and holds it kinematic. StartHelp runs
 * only once and turns on physics and both tweens. TimeStop pauses and resumes these, but only
 * after the item has been released.
 */
using UnityEngine;

public class HelpItem : ObjectController {

	[SerializeField]
	private TweenScale parachuit;

	public AudioClip clip;

	private bool isHelp;

	void OnTriggerEnter2D(Collider2D col) {

		// No power-up is given while the balloon is dead, cleared, frozen or in its oil state.
		if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH ||
		    gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR ||
		    gamecore.balloon._state == BalloonController.BalloonState.STATE_FROZEN ||
		    gamecore.balloon.isOil) {
			return;
		}

		if (col.tag.Equals("balloon")) {
			// Random.Range with int arguments excludes 10000. Of the 10000 values, remainders 0 to
			// 3 occur 1667 times each and 4 to 5 occur 1666 times each, so all six effects are
			// close to equally likely.
			int rand = Random.Range(0, 10000) % 6;

			if (rand == 0) {
				gamecore.AirCharger(50, -1);
			} else if (rand == 1) {
				gamecore.SpeedUp(10.0f, -1);
			} else if (rand == 2) {
				gamecore.Magnet(10.0f, -1);
			} else if (rand == 3) {
				gamecore.Radar(10.0f, -1);
			} else if (rand == 4) {
				gamecore.Shield(10.0f, -1);
			} else {
				gamecore.TimeStop(10.0f, -1);
			}

			// The item is destroyed once it has granted its effect.
			Destroy(gameObject);
		}
	}

	public void StartHelp() {
		if (isHelp) {
			return;
		}

		isHelp = true;

		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<TweenRotation>().enabled = true;
		this.parachuit.enabled = true;
	}

	public override void Init ()
	{
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		isTimeStop = false;

		isDamage = false;

		isHelp = false;

		GetComponent<Rigidbody2D>().isKinematic = true;
		GetComponent<TweenRotation>().enabled = false;
		this.parachuit.enabled = false;

		// Init ends by deactivating the object; Helper activates it again before calling
		// StartHelp.
		gameObject.SetActive(false);
	}

	public override void TimeStop (bool b)
	{
		isTimeStop = b;

		if (isHelp) {
			if (b) {
				GetComponent<Rigidbody2D>().isKinematic = true;
				GetComponent<TweenRotation>().enabled = false;
				this.parachuit.enabled = false;
			} else {
				GetComponent<Rigidbody2D>().isKinematic = false;
				GetComponent<TweenRotation>().enabled = true;
				this.parachuit.enabled = true;
			}
		}
	}
}
