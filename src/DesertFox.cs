/*
 * Plays a desert fox's idle animations and a heart reaction to the balloon. While time is not
 * stopped and no heart is showing, it fires the next animalTrigger entry after a random wait
 * between min and max seconds. A balloon entering the trigger, unless the balloon is dead, plays
 * the heart, sends islook and zooms the camera. After three seconds the heart resets. TimeStop
 * freezes both animators.
 */
using UnityEngine;

public class DesertFox : ObjectController {

	public Animator animal_ani;
	public Animator heart_ani;
	
	public string[] animalTrigger;
	
	public float min = 5.0f;
	public float max = 10.0f;
	
	private float randomTime;
	
	private float timer;
	private float heart_timer;
	
	private int idx;
	
	private bool istrigger;
	
	void Start() {
		Init();
	}
	
	void Update() {
		if (isTimeStop) {
			return;
		}
		
		// While the heart shows, the idle timer does not advance, so no idle trigger interrupts
		// the reaction.
		if (!istrigger) {
			timer += Time.deltaTime;
			if (timer > randomTime && animalTrigger != null && animalTrigger.Length > 0) {
				idx++;
				idx %= animalTrigger.Length;
				randomTime = Random.Range(min, max);
				timer = 0.0f;
				animal_ani.SetTrigger(animalTrigger[idx]);
			}
		} else {
			heart_timer += Time.deltaTime;
			if (heart_timer > 3.0f) {
				istrigger = false;
				heart_timer = 0.0f;
				heart_ani.Play("heart_idle");
				// islook fires again here on reset, in addition to the one sent when the balloon
				// arrived.
				animal_ani.SetTrigger("islook");
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		if (istrigger || !col.tag.Equals("balloon") || gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH) {
			return;
		}
		
		heart_ani.Play("heart");

		animal_ani.SetTrigger("islook");
		
		istrigger = true;
		heart_timer = 0.0f;
		gamecore.CamZoom();
	}
	
	public override void Init ()
	{
		// Each Init draws a new first wait and restarts the idle sequence from index 0.
		randomTime = Random.Range(min, max);
		
		heart_timer = 0.0f;
		timer = 0.0f;
		idx = 0;
		objectName = "DesertFox";
		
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
