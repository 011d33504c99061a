/*
 * Rotates rotateTrans by rotateValue degrees at speed degrees per second, then waits waitTime
 * seconds, and repeats this forever. Each turn adds to the angle the previous turn left behind.
 * With the defaults it turns 90° in 1 s and then pauses 5 s.
 */
using UnityEngine;

public class HurdleObject : ObjectController {

	[SerializeField]
	private float speed = 90;
	[SerializeField]
	private float rotateValue = 90;
	[SerializeField]
	private float waitTime = 5f;
	[SerializeField]
	private bool isLeft = true;
	[SerializeField]
	private Transform rotateTrans;

	float prevRotateZ;
	float timer;
	float sign = 1;

	bool isWait = true;

	public float GetSpeed() { return speed; }
	public void SetSpeed(float f) { speed = f; }
	public float GetRotateValue() { return rotateValue; }
	public void SetRotateValue(float f) { rotateValue = f; }
	public float GetWaitTime() { return waitTime; }
	public void SetWaitTime(float f) { waitTime = f; }
	public bool GetIsLeft() { return isLeft; }
	public void SetIsLeft(bool b) { isLeft = b; }

	public override void Init() {
		objectName = "Hurdle";
		isDamage = true;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
	}

	void Update() {
		if (isTimeStop)
			return;

		// The direction is re-read every frame, so SetIsLeft takes effect on the next rotation.
		if (isLeft)
			sign = 1;
		else
			sign = -1;
		
		if (isWait) {
			timer += Time.deltaTime;
			if (timer > waitTime) {
				timer = 0;
				isWait = false;
				// Captures the angle at the start of each turn, so every turn is relative to where
				// the last one ended.
				prevRotateZ = rotateTrans.localEulerAngles.z;
			}
		} else {
			// While rotating, timer counts degrees turned rather than seconds.
			timer += Time.deltaTime * speed;
			rotateTrans.localEulerAngles = Vector3.forward * (prevRotateZ + (sign * timer));
			if (timer > rotateValue) {
				// Snaps to the exact end angle, so per-frame overshoot does not build up across
				// turns.
				rotateTrans.localEulerAngles = Vector3.forward * (prevRotateZ + (sign * rotateValue));
				timer = 0;
				isWait = true;
			}
		}		
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
	}

}
