/*
 * A short-lived dirt puff. Play shows it with a small negative gravity so it drifts up. Update
 * scales it by aniCurve over time and hides it after 2 seconds. TimeStop pauses both the motion
 * and the timer by making the body kinematic while isTimeStop is set.
 */
using UnityEngine;

public class DirtObject : ObjectController {

	[SerializeField]
	private AnimationCurve aniCurve;

	private float timer = 0;
	private void Update() {
		if (!isTimeStop) {
			timer += Time.deltaTime;

			transform.localScale = new Vector3 (aniCurve.Evaluate(timer), aniCurve.Evaluate(timer), aniCurve.Evaluate(timer));

			if (timer > 2) {
				gameObject.SetActive (false);
			}
		}
	}

	public override void Init() {
		objectName = "dirt";
		isDamage = false;
		isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();

		gameObject.SetActive (false);
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			GetComponent<Rigidbody2D> ().isKinematic = true;
		}else {
			GetComponent<Rigidbody2D> ().isKinematic = false;
		}
	}

	public void Play(){
		timer = 0;

		GetComponent<Rigidbody2D> ().gravityScale = -0.1f;
		gameObject.SetActive (true);
	}
}
