/*
 * Makes a group of flamingo animators react to the balloon. On entry, unless the balloon is dead,
 * they all get isReward and the camera zooms. After five seconds of unstopped time they all get
 * isIdle and can react again. TimeStop pauses both the animators and the countdown.
 */
using UnityEngine;
using System.Collections.Generic;

public class PondFlamingo : ObjectController {

	public bool istrigger;

	[SerializeField]
	private List<Animator> flamingos = new List<Animator>();

	private float timer;

	void Start() {
		Init();
	}
	
	void Update() {
		// Returning here also stops the timer, so stopped time does not count toward the five
		// seconds.
		if (isTimeStop) {
			return;
		}

		if (istrigger) {
			timer += Time.deltaTime;

			if (timer > 5.0f) {
				timer = 0.0f;
				istrigger = false;
				for (int i = 0; i < flamingos.Count; i++) {
					flamingos[i].SetTrigger("isIdle");
				}
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		if (istrigger || !col.tag.Equals("balloon") || gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH) {
			return;
		}

		istrigger = true;

		// Every flamingo gets the same trigger in the same frame, so the group reacts together.
		for (int i = 0; i < flamingos.Count; i++) {
			flamingos[i].SetTrigger("isReward");
		}

		gamecore.CamZoom();
	}
	
	public override void Init ()
	{
		objectName = "PondFlamingo";
		
		isDamage = false;
		isTimeStop = false;
		
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}

	public override void TimeStop (bool b)
	{
		isTimeStop = b;

		if (b) {
			for (int i = 0; i < flamingos.Count; i++) {
				flamingos[i].speed = 0.0f;
			}
		} else {
			for (int i = 0; i < flamingos.Count; i++) {
				flamingos[i].speed = 1.0f;
			}			
		}
	}
}
