/*
 * Pushes a physics-driven bush sideways with a constant force. It raises a damage event when the
 * balloon collides with it and drops a dirt puff from a pool of three every 2 seconds. Update
 * holds the body kinematic until the game starts, then releases it whenever the game is running
 * and time is not stopped. Every 2 seconds the puff loop also re-aims the push to match the sign
 * of the current x velocity, so a bush that rebounds keeps pushing in its new direction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bush2Object : ObjectController {

	public float speed = 0.7f;

	Rigidbody2D body;
	bool isKinematic;
	
	public GameObject[] smoke;
	List<GameObject> smokes = new List<GameObject>();
	int smokeIndex;
	bool isSmoke = true;
	public Vector2 forceVec;

	void Update() {
		if (!gamecore.isStart) {
			if(!body.isKinematic) {
				body.isKinematic = true;
			}
		}

		if (gamecore.isStart && body.isKinematic && !isTimeStop) {
			body.isKinematic = false;
		}
		
	}

	void FixedUpdate() {
		if (isTimeStop) {
			return;
		}

		body.AddForce(forceVec, ForceMode2D.Force);
	}
	
	void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.tag.Equals ("balloon")) {
			// Contacts after the balloon has died or cleared raise nothing. Collisions with
			// anything other than the balloon add a small upward nudge while time runs.
			if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR) {
				return;
			}
			gamecore.DamageEvent(transform.position);
		} else {
			if (!isTimeStop) {
				GetComponent<Rigidbody2D>().AddForce(Vector3.up * 8f, ForceMode2D.Force);
			}
		}
	}

	public override void Init() {
		objectName = "Bush";
		this.isDamage = true;
		this.isTimeStop = false;
		isSmoke = true;
		
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		body = GetComponent<Rigidbody2D> ();
		body.isKinematic = false;

		// Starts pushing right at speed units of force; SmokeCreate may flip this later.
		forceVec = Vector2.right * speed;

		for (int i = 0; i < 3; ++i ) {
			GameObject obj = Instantiate(smoke[i % smoke.Length]) as GameObject;
			obj.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
			obj.SetActive(false);
			
			obj.GetComponent<DirtObject>().Init();
			smokes.Add(obj);
		}
		
		StartCoroutine ("SmokeCreate");

	}

	public override void TimeStop(bool b) {
		this.isTimeStop = b;
		if (b) {
			// The kinematic flag is saved before freezing so resume can restore it, and Update
			// releases the body again once the game runs.
			isKinematic = GetComponent<Rigidbody2D>().isKinematic;
			GetComponent<Rigidbody2D> ().isKinematic = true;
			isSmoke = false;
		} else {
			GetComponent<Rigidbody2D>().isKinematic = isKinematic;
			isSmoke = true;
			StopCoroutine ("SmokeCreate");
			StartCoroutine ("SmokeCreate");
		}
	}

	IEnumerator SmokeCreate() {
		
		yield return new WaitForSeconds(Random.Range(0f, 2f));
		
		while(isSmoke) {
			if (!GetComponent<Rigidbody2D>().isKinematic) {
				Vector3 pos = new Vector3(Random.Range(-0.2f, 0.4f), Random.Range(-0.2f, 0.4f), 0f);
				GameObject obj = smokes[smokeIndex];
				obj.transform.position = transform.position + pos;
				obj.GetComponent<DirtObject>().Play();
				smokeIndex ++;
				if(smokeIndex >= smokes.Count) {
					smokeIndex = 0;
				}

				Vector2 velocity = body.velocity;

				// A body at rest has a normalized x of zero, which selects the leftward push.
				if(velocity.normalized.x > 0) {
					forceVec = Vector2.right * speed;
				} else {
					forceVec = Vector2.left * speed;
				}
			}
			yield return new WaitForSeconds(2f);
		}
	}
}
