/*
 * A big pumpkin obstacle whose hit plays out as a timed state machine in Update. A balloon touch
 * outside the death, clear and hold states sets startDamage. The eyes then fade in and the bandage
 * scale rises and falls. The sequence ends either by stopping the tiles while the balloon is held,
 * or by fading the eyes out and re-enabling the body collider.
 */
using UnityEngine;

public class HalloPumpkinObject : ObjectController {

	private HalloGameController hcore;
	public SpriteRenderer[] eyes;
	public GameObject[] bandage;
	public PolygonCollider2D body;
	public bool startDamage;

	public override void Init ()
	{
		objectName = "PumpkinBig";
		isDamage = true;
		isTimeStop = false;
		
		hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();
		
		body.enabled = true;
		startDamage = false;
		
		for(int i=0;i<eyes.Length;i++)
		{
			eyes[i].color = new Color(1,1,1,0);
		}
		for(int i=0;i<bandage.Length;i++)
		{
			bandage[i].transform.localScale = new Vector3(1,0,1);
		}
	}

	public override void TimeStop (bool b)
	{
		isTimeStop = b;
	}

	private int stateIdx = 0;
	private float timer = 0;

	void Update()
	{
		if(isTimeStop || hcore == null)
			return;
		
		// While the balloon is held, the body collider is switched off every frame; only state 6
		// or Init turns it back on.
		if(hcore.balloon._state == BalloonController.BalloonState.STATE_HOLD){
			body.enabled = false;
		}
		
		if(startDamage)
		{
			if(stateIdx == 0)
			{
				// Alpha is 2×timer clamped, so the eyes are fully visible at 0.5 s although the
				// state lasts about 1 s.
				if(timer <= 1)
				{
					timer += Time.deltaTime;
					for(int i=0;i<eyes.Length;i++)
						eyes[i].color = new Color(1,1,1,Mathf.Clamp(2 * timer, 0f, 1f));
				}else{
					stateIdx = 1;
					timer = 0;
				}
			}else if(stateIdx == 1)
			{
				if(timer <= 1)
				{
					// Timer rises 3 per second, so the scale follows sin(π/2·t) from 0 to 1 in
					// about 0.33 s.
					timer += Time.deltaTime * 3;
					for(int i=0;i<bandage.Length;i++)
						bandage[i].transform.localScale = new Vector3(1, Mathf.Sin(Mathf.PI/2 * timer), 1);
				}else{
					stateIdx = 2;
					timer = 0;
				}
			}
			else if(stateIdx == 2)
			{
				if(timer <= 0.2f){
					timer += Time.deltaTime;
				}else{
					stateIdx = 3;
					timer = 1;
				}
			}
			else if(stateIdx == 3)
			{
				if(timer >=0 )
				{
					timer -= Time.deltaTime * 3;
					for(int i=0;i<bandage.Length;i++)
						bandage[i].transform.localScale = new Vector3(1, Mathf.Sin(Mathf.PI/2 * timer), 1);
				}else{
					for(int i=0;i<bandage.Length;i++)
						bandage[i].transform.localScale = new Vector3(1, 0, 1);
					// Timer ends slightly below 0 and isn't reset here, so states 4 to 6 count on
					// from that value.
					if(hcore.balloon._state == BalloonController.BalloonState.STATE_HOLD){
						hcore.tileMoveSpeed = 0;
						stateIdx = 4;
					}else{
						stateIdx = 6;
					}
				}
			}else if(stateIdx == 4)
			{
				// States 4 and 5 share one timer: the pumpkin leaves 4 past 2 s and ends the
				// sequence past 4 s.
				timer += Time.deltaTime;
				if(timer > 2)
				{
					stateIdx = 5;
				}
			}else if(stateIdx == 5){
				timer += Time.deltaTime;
				if(timer > 4)
				{
					stateIdx = 0;
					startDamage = false;
				}
			}else if(stateIdx == 6){
				timer += Time.deltaTime;
				for(int i=0;i<eyes.Length;i++)
				eyes[i].color = new Color(1,1,1,Mathf.Clamp(1 - 2*timer, 0f, 1f));
				if(timer > 3){
					stateIdx = 0;
					startDamage = false;
					body.enabled = true;
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(hcore == null)
			return;
		if(hcore.balloon._state == BalloonController.BalloonState.STATE_DEATH || hcore.balloon._state == BalloonController.BalloonState.STATE_CLEAR || hcore.balloon._state == BalloonController.BalloonState.STATE_HOLD)
			return;
			
		if(col.tag.Equals("balloon") && !isTimeStop)
		{
			if(!startDamage){
				startDamage = true;
				stateIdx = 0;
				timer = 0;
			}
		}
	}

}
