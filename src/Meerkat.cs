/*
 * Plays the meerkat animation and zooms the camera when the balloon enters its trigger while not
 * dead. TimeStop freezes the animator.
 */
using UnityEngine;

public class Meerkat : ObjectController {

	public bool istrigger;

	private Animator ani;
	
	void Start() {
		Init();
	}
	
	void Update() {
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		// istrigger is public and not changed in this class, so reactions repeat on every entry
		// unless it is set from outside.
		if (istrigger || !col.tag.Equals("balloon") || gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH) {
			return;
		}

		ani.Play("meerkat");

		gamecore.CamZoom();
	}
	
	public override void Init ()
	{
		ani = this.GetComponent<Animator>();

		objectName = "Meerkat";
		
		isDamage = false;
		isTimeStop = false;
		
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}
	public override void TimeStop (bool b)
	{
		isTimeStop = b;
		
		if (b) {
			ani.speed = 0.0f;
		} else {
			ani.speed = 1.0f;			
		}
	}
	
}
