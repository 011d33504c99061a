/*
 * Raises a damage event when the balloon collides with this bush. While the body is simulated, it
 * drops a dirt puff from a pool of three at a random offset every 2 seconds. TimeStop freezes the
 * body by making it kinematic and ends the puff loop. Resuming restores the saved kinematic flag
 * and restarts the loop with a fresh random delay. Leaving a ForceArea trigger clears isArea.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BushObject : ObjectController {
	
	public Rigidbody2D body;
	bool isKinematic;

	public GameObject[] smoke;
	List<GameObject> smokes = new List<GameObject>();
	int smokeIndex;
	public bool isArea = true;
	bool isSmoke = true;

	void OnCollisionEnter2D(Collision2D col) {
		// Once the balloon has died or cleared, collisions no longer raise damage.
		if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR) {
			return;
		}
		
		if (col.gameObject.tag.Equals ("balloon")) {
			gamecore.DamageEvent(transform.position);
		}
	}

	void OnTriggerExit2D(Collider2D col) {
		if (col.tag.Equals ("ForceArea")) {
			isArea = false;
		}
	}


	public override void Init() {
		objectName = "Bush";
		this.isDamage = true;
		this.isTimeStop = false;
		isSmoke = true;
		
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		
		body = GetComponent<Rigidbody2D> ();
		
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
			// The prior kinematic state is remembered so resuming returns the body to it instead
			// of forcing it dynamic.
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
				// Offsets range from -0.2 to 0.4 on each axis, so puffs tend to land up and to the
				// right of the bush's origin.
				Vector3 pos = new Vector3(Random.Range(-0.2f, 0.4f), Random.Range(-0.2f, 0.4f), 0f);
				GameObject obj = smokes[smokeIndex];
				obj.transform.position = transform.position + pos;
				obj.GetComponent<DirtObject>().Play();
				smokeIndex ++;
				if(smokeIndex >= smokes.Count) {
					smokeIndex = 0;
				}
			}
			yield return new WaitForSeconds(2f);
		}
	}
}
