/*
 * Applies one configurable hazard to the balloon on a collision or a trigger contact: instant
 * death, a timed shock that returns the balloon to idle after shockTime, or plain damage. It can
 * optionally deactivate itself after the hit. When gamecore is null, the hit goes to the
 * endless-mode or tutorial controller on the tagged object instead. TimeStop pauses its particles
 * and tweens.
 */
using UnityEngine;

public class DamageObject : ObjectController
{
	/// <summary>
	/// Checked in order: isDeath wins over isShock, and with neither set the hit deals damage.
	/// </summary>
	public bool isDeath = false;
	public bool isShock = false;
	/// <summary>
	/// When set, the object deactivates after its first hit through gamecore.
	/// </summary>
	public bool isDamageEnable = false;
	
	public float shockTime;
	
	/// <summary>
	/// True from a shock until shockTime has passed; hits in that window do not shock again.
	/// </summary>
	private bool isShockEvent = false;
	private float shockTimer = 0;

	public override void Init()
	{
		objectName = "DamageObject";
		isDamage = true;
		isTimeStop = false;
		
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		
		isShockEvent = false;
	}
	
	void Update()
	{
		if(isTimeStop)
			return;
		
		if(isShockEvent)
		{
			shockTimer += Time.deltaTime;
			if(shockTimer > shockTime)
			{
				shockTimer = 0;
				isShockEvent = false;
				gamecore.balloon.SetIdle();
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag.Equals("balloon") && isDamage)
		{
			// gamecore is null when the tagged controller object has no GameController component,
			// since Init looks it up that way.
			if(gamecore != null)
			{
				if(isDeath)
					gamecore.DeathEvent(Vector3.zero);
				else if(isShock)
				{
					if(isShockEvent == false)
					{
						gamecore.balloon.SetShock();
						isShockEvent = true;
					}
				}
				else
					gamecore.DamageEvent(transform.position);
				
				if(isDamageEnable)
					this.gameObject.SetActive(false);
			}
			else if(GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>() != null)
			{
				// These controllers receive only DamageEvent; isDeath, isShock and isDamageEnable
				// are not applied on these paths.
				GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>().DamageEvent(transform.position);
			}
			else
			{
				GameObject.FindGameObjectWithTag("GameController").GetComponent<TutorialController>().DamageEvent(transform.position);
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		// Same handling as the collision path, for trigger colliders.
		if(col.gameObject.tag.Equals("balloon") && isDamage)
		{
			if(gamecore != null)
			{
				if(isDeath)
					gamecore.DeathEvent(Vector3.zero);
				else if(isShock)
				{
					if(isShockEvent == false)
					{
						gamecore.balloon.SetShock();
						isShockEvent = true;
					}
				}
				else
					gamecore.DamageEvent(transform.position);
				
				if(isDamageEnable)
					this.gameObject.SetActive(false);
			}
			else if(GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>() != null)
			{
				GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>().DamageEvent(transform.position);
			}
			else
			{
				GameObject.FindGameObjectWithTag("GameController").GetComponent<TutorialController>().DamageEvent(transform.position);
			}
		}
	}
	
	public override void TimeStop(bool b)
	{
		isTimeStop = b;
		
		if(b)
		{
			// GetComponentInChildren also searches this object itself; tweens are paused only on
			// this object.
			if(GetComponentInChildren<ParticleSystem>() != null)
				GetComponentInChildren<ParticleSystem>().playbackSpeed = 0;

			if(GetComponent<TweenScale>() != null)
				GetComponent<TweenScale>().enabled = false;
			
			if(GetComponent<TweenRotation>() != null)
				GetComponent<TweenRotation>().enabled = false;
		}
		else
		{
			if(GetComponentInChildren<ParticleSystem>() != null)
				GetComponentInChildren<ParticleSystem>().playbackSpeed = 1;
			
			if(GetComponent<TweenScale>() != null)
				GetComponent<TweenScale>().enabled = true;
			
			if(GetComponent<TweenRotation>() != null)
				GetComponent<TweenRotation>().enabled = true;
			
		}
	}
}
