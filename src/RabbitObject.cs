/*
 * A rabbit jumps and shows a heart when the balloon enters its trigger, unless the balloon is
 * dead. It ignores further entries until the heart resets after two seconds of unstopped time. The
 * camera zooms on each accepted entry, and TimeStop freezes both animators.
 */
using UnityEngine;

public class RabbitObject : ObjectController {

	public Animator animal_ani;
	public Animator heart_ani;

	public string[] animalTrigger;
	
	private float heart_timer;
	
	private bool istrigger;

	void Start() {
		Init();
	}

	void Update() {
		if (isTimeStop) {
			return;
		}

		if (istrigger) {
			heart_timer += Time.deltaTime;
			// The rabbit's lockout is two seconds, counted only while time is not stopped because
			// of the early return above.
			if (heart_timer > 2.0f) {
				istrigger = false;
				heart_timer = 0.0f;
				heart_ani.Play("heart_idle");
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		if (istrigger || !col.tag.Equals("balloon") || gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH) {
			return;
		}
		
		animal_ani.SetTrigger("jump");
		heart_ani.Play("heart");
		istrigger = true;
		heart_timer = 0.0f;
		gamecore.CamZoom();
	}

	public override void Init ()
	{
		heart_timer = 0.0f;

		// Init clears istrigger and the timer, so calling it during a heart display ends the
		// lockout at once.
		istrigger = false;

		objectName = "Animal";
		
		isDamage = false;
		isTimeStop = false;
		
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}
	public override void TimeStop (bool b)
	{
		isTimeStop = b;

		if (b) {
			animal_ani.speed = 0.0f;
			heart_ani.speed = 0.0f;
		} else {
			animal_ani.speed = 1.0f;
			heart_ani.speed = 1.0f;			
		}
	}
}
