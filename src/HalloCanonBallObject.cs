/*
 * Implements a cannonball that destroys itself after 3 seconds of time outside a time stop. On
 * touching the balloon it sends a damage event and is destroyed.
 */
using UnityEngine;

public class HalloCanonBallObject : ObjectController
{
	HalloGameController hcore;
	float timer;
	
	// Use this for initialization
	public override
	void Init ()
	{
		objectName = "CanonBall";
		isDamage = true;
		isTimeStop = false;
		hcore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<HalloGameController> ();	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isTimeStop == false) {
			timer += Time.deltaTime;
			// The lifetime count stops while time is stopped.
			if(timer>3f)
				Destroy(gameObject);
		}
	}

	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.tag.Equals ("balloon")&&isDamage) {
			hcore.DamageEvent (transform.position);
			Destroy(gameObject);
		}
	}

	public override
	void TimeStop (bool b)
	{
		isTimeStop = b;
		if (b) {
			// While time is stopped the body is kinematic, so forces and collisions no longer push
			// it.
			GetComponent<Rigidbody2D> ().isKinematic = true;
		} else {
			GetComponent<Rigidbody2D> ().isKinematic = false;
		}
	}
}
