/*
 * Water drop that damages the balloon on collision and then removes itself, or removes itself
 * after three seconds of unpaused time; time stop freezes its body.
 */
using UnityEngine;

public class DamageWaterObject : ObjectController
{
	private float timer = 0;

	public override void Init()
	{
		objectName = "DamageObject";
		isDamage = true;
		isTimeStop = false;
		
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}
	
	void Update()
	{
		if(!isTimeStop)
		{
			timer += Time.deltaTime;
			// Only unpaused frames add to the timer, so a time stop delays removal.
			if(timer > 3)
			{
				Destroy(this.gameObject);
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag.Equals("balloon") && isDamage)
		{
			gamecore.DamageEvent(transform.position);
			Destroy(this.gameObject);
		}
	}
	
	public override void TimeStop(bool b)
	{
		isTimeStop = b;
		
		if(b)
		{
			GetComponent<Rigidbody2D>().isKinematic = true;
		}
		else
		{
			GetComponent<Rigidbody2D>().isKinematic = false;
		}
	}
}
