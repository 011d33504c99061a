/*
 * Runs a repeating hazard. Once the game has started, each time five seconds pass with no cycle
 * running, LoopEvent drives the body from start to end (when isMove is set), swings the arm 45
 * degrees down and back up, and drives back. A balloon entering the trigger calls
 * GameController.DamageEvent in any phase while time is not stopped. TimeStop freezes movement and
 * wheel spin without ending the cycle.
 */
using UnityEngine;
using System.Collections;

// Excavator: drives from start to end (if it moves), swings its arm down and up, drives back;
// the arm hurts the balloon.
public class ExcavatorObject : ObjectController {

	[SerializeField] Transform start;
	[SerializeField] Transform end;
	[SerializeField] GameObject excavator;
	[SerializeField] Transform arm;

	[SerializeField] bool isMove = true;
	[SerializeField] float moveSpeed = 1f;

	[SerializeField] TweenRotation wheel1;
	[SerializeField] TweenRotation wheel2;

	/// <summary>
	/// Counts only between cycles and is reset each time a cycle starts.
	/// </summary>
	float timer;

	public void SetIsMove(bool b) {
		this.isMove = b;
	}

	public void SetMoveSpeed(float f) {
		this.moveSpeed = f;
	}

	public override void Init() {
		objectName = "Excavator";
		this.isDamage = false;
		this.isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		timer = 0f;

		excavator.transform.localPosition = start.localPosition;
		arm.localEulerAngles = Vector3.zero;
		wheel1.enabled = false;
		wheel2.enabled = false;
	}

	void Update() {
		if (isTimeStop || gamecore == null || !gamecore.isStart) {
			return;
		}

		// isDamage marks a running cycle. The trigger does not check it, so contact hurts in any
		// phase.
		if (!isDamage) {
			timer += Time.deltaTime;

			// Example: after a little over 5 seconds of running game time, a cycle starts and the
			// timer goes back to 0.
			if (timer > 5f) {
				isDamage = true;
				timer = 0f;

				StopCoroutine("LoopEvent");
				StartCoroutine("LoopEvent");
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (gamecore == null || isTimeStop)
			return;
		if (col.tag.Equals("balloon")) {
			gamecore.DamageEvent(col.transform.position);
		}
	}

	public override void TimeStop(bool b) {
		this.isTimeStop = b;
		// The wheels spin only when time runs, a cycle is active and the excavator drives.
		wheel1.enabled = !b && isDamage && isMove;
		wheel2.enabled = !b && isDamage && isMove;
	}

	IEnumerator LoopEvent() {
		Vector3 moveVec = (end.localPosition - start.localPosition).normalized;
		bool b = true;
		float t = 0f;

		if (isMove) {
			wheel1.PlayForward();
			wheel2.PlayForward();
			while (b) {
				if (!isTimeStop) {
					excavator.transform.localPosition += moveVec * moveSpeed * Time.deltaTime;
				}
				yield return new WaitForEndOfFrame();

				// reached (or passed) the end
				if (Vector3.Dot(end.localPosition - excavator.transform.localPosition, moveVec) < 0.1f) {
					// Snaps to the end once less than 0.1 units remain along the direction, or
					// once the body has passed the end, so a long frame cannot overshoot.
					excavator.transform.localPosition = end.localPosition;
					b = false;
				}
			}
			wheel1.enabled = false;
			wheel2.enabled = false;
		}

		// arm down
		b = true;
		while (b) {
			if (!isTimeStop) {
				t += Time.deltaTime;
				// The angle goes from 0 to -45 over one second of unstopped time. Example: t = 0.5
				// gives -22.5.
				arm.localEulerAngles = new Vector3(0f, 0f, -45f * Mathf.Clamp(t, 0f, 1f));
			}
			yield return new WaitForEndOfFrame();

			if (t >= 1f) {
				b = false;
				t = 0f;
			}
		}

		// arm up
		b = true;
		while (b) {
			if (!isTimeStop) {
				t += Time.deltaTime;
				arm.localEulerAngles = new Vector3(0f, 0f, -45f * (1f - Mathf.Clamp(t, 0f, 1f)));
			}
			yield return new WaitForEndOfFrame();

			if (t >= 1f) {
				b = false;
				t = 0f;
			}
		}

		if (isMove) {
			// Swapping from and to makes the wheels spin the other way on the drive back; the swap
			// after the drive restores them for the next cycle.
			Vector3 vec = wheel1.to;
			wheel1.to = wheel1.from;
			wheel1.from = vec;

			vec = wheel2.to;
			wheel2.to = wheel2.from;
			wheel2.from = vec;

			wheel1.PlayForward();
			wheel2.PlayForward();

			b = true;
			while (b) {
				if (!isTimeStop) {
					excavator.transform.localPosition -= moveVec * moveSpeed * Time.deltaTime;
				}
				yield return new WaitForEndOfFrame();

				if (Vector3.Dot(excavator.transform.localPosition - start.localPosition, moveVec) < 0.1f) {
					excavator.transform.localPosition = start.localPosition;
					b = false;
				}
			}
			wheel1.enabled = false;
			wheel2.enabled = false;

			vec = wheel1.to;
			wheel1.to = wheel1.from;
			wheel1.from = vec;

			vec = wheel2.to;
			wheel2.to = wheel2.from;
			wheel2.from = vec;
		}

		// Ends the cycle, so Update starts counting toward the next one.
		isDamage = false;
	}
}
