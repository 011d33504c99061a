/*
 * Runs a tree that blooms when a balloon enters and closes again later. Entering plays every child
 * TweenScale forward once. ClearEvent reverses them after 10 seconds and re-arms the tree 1 second
 * after that. Time stop cancels ClearEvent, and resume restarts it from the beginning.
 */
using UnityEngine;
using System.Collections;

public class IceFlowerTreeObject : ObjectController {

	TweenScale[] tweenObjects;

	bool isFlower;

	void OnTriggerEnter2D(Collider2D col) {
		// The balloon is read through gamecore, so Init must have run before any trigger event.
		if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
			return;
		if (col.tag.Equals ("balloon")) {
			if (!isTimeStop) {
				// isFlower blocks re-triggering until ClearEvent has finished the whole cycle.
				if (isFlower)
					return;
				for (int i = 0; i < tweenObjects.Length; ++i) {
					tweenObjects [i].PlayForward ();
				}
				isFlower = true;
				StartCoroutine ("ClearEvent");
			}
		}
	}

	public override void Init() {
		objectName = "IceFlowerTree";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		tweenObjects = GetComponentsInChildren<TweenScale> ();
		for (int i = 0; i < tweenObjects.Length; ++i) {
			// Random durations of 0.2–0.4 s and delays of 0–0.5 s stagger the petals, so they do
			// not open in lockstep.
			tweenObjects [i].duration = Random.Range (0.2f, 0.4f);
			tweenObjects [i].delay = Random.Range (0.0f, 0.5f);
			tweenObjects [i].transform.localScale = Vector3.zero;
		}
		isFlower = false;
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			if (isFlower) {
				Debug.Log ("timestop");
				StopCoroutine ("ClearEvent");
			}
		} else {
			// Restarts the full 10-second wait, not the time that was left.
			if (isFlower)
				StartCoroutine ("ClearEvent");
		}
	}

	IEnumerator ClearEvent() {
		yield return new WaitForSeconds (10);
		for (int i = 0; i < tweenObjects.Length; ++i) {
			tweenObjects [i].PlayReverse ();
		}
		yield return new WaitForSeconds (1);
		isFlower = false;
	}

}
