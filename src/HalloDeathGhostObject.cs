/*
 * A ghost cluster that kills the balloon on trigger contact. Each child scale tween gets a random
 * range, delay and duration, so the tweens fall out of step, and TimeStop pauses them.
 */
using UnityEngine;

public class HalloDeathGhostObject : ObjectController {

	HalloGameController hcore;
	TweenScale[] tss;

	public override void Init() {
		objectName = "DamageObject";
		isTimeStop = false;

		hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController> ();
		tss = GetComponentsInChildren<TweenScale> ();
		for (int i = 0; i < tss.Length; i++) {
			float start = Random.Range (0.7f, 0.9f);
			float end = Random.Range (1f, 1.2f);
			// Starting at the from scale avoids a jump when the tween begins. For example, a start
			// of 0.8 and an end of 1.1 make the tween run between those sizes.
			tss [i].transform.localScale = new Vector3 (start, start, start);
			tss [i].from = new Vector3 (start, start, start);
			tss [i].to = new Vector3 (end, end, end);

			tss [i].delay = Random.Range (0f, 1f);
			tss [i].duration = Random.Range (0.8f, 1.5f);

			tss [i].enabled = true;
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag.Equals("balloon")) {
			hcore.DeathEvent (Vector3.zero);
		}
	}


	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			for (int i = 0; i < tss.Length; i++) {
				tss [i].enabled = false;
			}
		} else {
			for (int i = 0; i < tss.Length; i++) {
				tss [i].enabled = true;
			}
		}
	}
}
