/*
 * A balloon entering the trigger starts a timed sequence: a short wait, the bandages growing along
 * a quarter sine, a pause, shrinking back, and then an open trigger on the animator. If the
 * balloon is held at that moment, two more open triggers follow about 2 and 4 seconds later;
 * otherwise the collider is re-enabled after about 5 seconds. Update advances stateIdx and timer
 * only while startDamage is set and time is not stopped. TimeStop freezes the animator and
 * particle speed. Init must run first because it finds the GameController that Update and the
 * trigger read.
 */
using UnityEngine;

public class WastebasketObject : ObjectController
{
	[SerializeField]
	private Animator _ani;
	[SerializeField]
	private ParticleSystem particle;
	public GameObject[] bandage;
	public PolygonCollider2D body;
	public bool startDamage;

	private int stateIdx;//0:wait, 1:up time, 2:wait, 3:down time
	/// <summary>
	/// Counts seconds during waits; in states 1 and 3 it runs 0 to 1 or 1 to 0 at triple speed, so
	/// each bandage ramp lasts about a third of a second.
	/// </summary>
	private float timer;

	public override void Init ()
	{
		objectName = "Wastebasket";
		isDamage = true;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		startDamage = false;
		for(int i=0;i<bandage.Length;i++){
			bandage[i].transform.localScale = new Vector3(1.0f,0.0f,1.0f);
		}
	}

	public override void TimeStop(bool b){
		isTimeStop = b;
		if(b){
			_ani.speed = 0.0f;
			particle.playbackSpeed = 0.0f;
		} else {
			_ani.speed = 1.0f;
			particle.playbackSpeed = 1.0f;
		}

	}

	void Update(){
		if(isTimeStop) return;

		// The collider stays off while the balloon is held; only state 6 turns it back on.
		if(gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD){
			body.enabled = false;
		}
		
		if(startDamage){
			if(stateIdx == 0){
				if(timer <= 0.5f){
					timer += Time.deltaTime;
				} else {
					stateIdx = 1;
					timer = 0.0f;
				}
			} else if(stateIdx == 1){
				if(timer <= 1.0f){
					timer += Time.deltaTime*3.0f;
					for(int i=0;i<bandage.Length;i++){
						// sin(pi/2*timer) maps timer 0..1 to scale 0..1, e.g. timer 0.5 gives
						// about 0.71.
						bandage[i].transform.localScale = new Vector3(1.0f,Mathf.Sin(Mathf.PI*0.5f*timer),1.0f);
					}
				} else {
					stateIdx = 2;
					timer = 0.0f;
				}
			} else if(stateIdx == 2){
				if(timer <= 0.2f){
					timer += Time.deltaTime;
				} else {
					stateIdx = 3;
					timer = 1.0f;
				}
			} else if(stateIdx == 3){
				if(timer >= 0.0f){
					timer -= Time.deltaTime*3.0f;
					for(int i=0;i<bandage.Length;i++){
						bandage[i].transform.localScale = new Vector3(1.0f,Mathf.Sin(Mathf.PI*0.5f*timer),1.0f);
					}
				} else {
					// The ramp can stop just past zero, so the bandages are set to zero height
					// exactly.
					for(int i=0;i<bandage.Length;i++){
						bandage[i].transform.localScale = new Vector3(1.0f,0.0f,1.0f);
					}

					_ani.SetTrigger("isOpen");
					// timer is not reset here, so states 4 and 5 count on from the small negative
					// value left by state 3.
					if(gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD){
						stateIdx = 4;
					} else {
						stateIdx = 6;
					}
				}
			} else if(stateIdx == 4){
				timer += Time.deltaTime;
				if(timer > 2.0f){
					stateIdx = 5;
					_ani.SetTrigger("isOpen");
				}
			} else if(stateIdx == 5){
				timer+= Time.deltaTime;
				// This uses the same timer as state 4, so it fires about 2 seconds after state 5
				// began.
				if(timer > 4.0f){
					stateIdx = 0;
					_ani.SetTrigger("isOpen");
					startDamage = false;
				}
			} else if(stateIdx == 6){
				timer += Time.deltaTime;
				if(timer > 5.0f){
					stateIdx = 0;
					startDamage = false;
					body.enabled = true;
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		// Hits are ignored once the balloon is dead, cleared or held.
		if(gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH
			|| gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR
			|| gamecore.balloon._state  == BalloonController.BalloonState.STATE_HOLD)  {
			return;
		}

		// The startDamage check keeps a second hit from restarting a sequence that is already
		// running.
		if(col.tag.Equals("balloon") && !isTimeStop && !startDamage){
			startDamage = true;
			stateIdx = 0;
			timer = 0.0f;
			particle.time = 0.0f;
			particle.Play();
			_ani.SetTrigger("isOpen");
		}
	}

}
