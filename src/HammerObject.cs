/*
 * Runs a hammer that swings once when a balloon-tagged collider stays in its trigger, then slowly
 * swings back. The isDamage flag acts as a busy lock, so a new swing can only start after the
 * Attack coroutine has finished both the swing and the return. Both phases rotate hammerTrans
 * about z between startAngle and endAngle. Time stop pauses the swing by freezing the progress
 * value, not by stopping the coroutine.
 */
using UnityEngine;
using System.Collections;

public class HammerObject : ObjectController {

	[SerializeField]
	private float speed = 3;
	[SerializeField]
	private Transform hammerTrans;
	[SerializeField]
	private float startAngle;
	[SerializeField]
	private float endAngle;

	bool isBack;

	public float GetStartAngle() { return startAngle; }
	public void SetStartAngle(float f) { startAngle = f; }
	public float GetEndAngle() { return endAngle; }
	public void SetEndAngle(float f) { endAngle = f; }

	public override void Init() {
		objectName = "Hammer";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		objectTrans = transform;
		camTrans = Camera.main.transform;
		// Places the hammer at rest before any swing, so the swing always begins from startAngle.
		hammerTrans.localEulerAngles = new Vector3 (0, 0, startAngle);
	}

	/// <summary>
	/// Stay rather than Enter, so a balloon that is already inside when a swing ends starts another
	/// one.
	/// </summary>
	void OnTriggerStay2D(Collider2D col) {
		if (col.tag.Equals ("balloon")) {
			if (!isTimeStop && !isDamage) {
				isDamage = true;
				isBack = false;
				StartCoroutine ("Attack");
			}
		}
	}

	/// <summary>
	/// Swings out and then back, easing each phase with a sine curve.
	/// </summary>
	IEnumerator Attack() {
		bool isRun = true;
		// Lerp clamps negative inputs to zero, so starting at -0.5 holds the start angle for a
		// pause. At speed 3 the pause lasts about 0.17 s and the swing lasts 0.33 s.
		float t = -0.5f;
		while (isRun) {
			if (!isTimeStop)
				t += Time.deltaTime * speed;
			if (t > 1) {
				isRun = false;
				t = 1;
			}
			hammerTrans.localEulerAngles = new Vector3 (0, 0,
				Mathf.Lerp (startAngle, endAngle, Mathf.Sin ((t * 90) * Mathf.Deg2Rad)));
			yield return new WaitForEndOfFrame ();
		}

		isBack = true;
		isRun = true;
		// The return advances at 0.5 per second. It holds endAngle for 1 s, then takes 2 s to come
		// back.
		t = -0.5f;
		while (isRun) {
			if (!isTimeStop)
				t += Time.deltaTime * 0.5f;
			if (t > 1) {
				isRun = false;
				t = 1;
			}
			hammerTrans.localEulerAngles = new Vector3 (0, 0,
				Mathf.Lerp (endAngle, startAngle, Mathf.Sin ((t * 90) * Mathf.Deg2Rad)));
			yield return new WaitForEndOfFrame ();
		}

		isBack = false;
		isDamage = false;
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
	}

}
