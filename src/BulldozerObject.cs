/*
 * Runs a bulldozer cycle once the game has started. After 5 idle seconds it drives from start to
 * end, pulls its bucket in and out, drives back, and goes idle again. isDamage doubles as the busy
 * flag: Update sets it when launching LoopEvent, and LoopEvent clears it at the very end.
 * Meanwhile a pool of smoke puffs fires from the spawner every 2 seconds. Every frame of a started
 * game, any rock whose trigger reports contact raises a damage event at that rock's position.
 * TimeStop freezes motion in place and restarts the smoke loop on resume.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BulldozerObject : ObjectController {

	[SerializeField] Transform start;
	[SerializeField] Transform end;
	[SerializeField] GameObject bulldozer;
	[SerializeField] GameObject bucket;

	[SerializeField] bool isMove = true;
	[SerializeField] float moveSpeed = 1f;

	[SerializeField] TweenRotation wheel1;
	[SerializeField] TweenRotation wheel2;

	[SerializeField] Animation ani;
	public GameObject spawner;
	public GameObject[] smoke;
	[SerializeField] RockObject[] rocks;

	List<GameObject> smokes = new List<GameObject>();
	/// <summary>
	/// Holds the rocks' starting positions, captured in Init so each new cycle can put every rock
	/// back where it began.
	/// </summary>
	List<Vector3> rocksPos = new List<Vector3>();

	int smokeIndex;
	bool isPlay = true;

	float timer;
	
	public bool GetIsMove() {
		return this.isMove;
	}
	
	public void SetIsMove(bool b) {
		this.isMove = b;
	}
	
	public float GetMoveSpeed() {
		return this.moveSpeed;
	}
	
	public void SetMoveSpeed(float f) {
		this.moveSpeed = f;
	}

	public override void Init() {
		objectName = "Bulldozer";
		this.isDamage = false;
		this.isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		timer = 0f;
		rocksPos.Clear ();
		for(int i=0; i<rocks.Length; ++i) {
			rocksPos.Add(rocks[i].gameObject.transform.position);
		}

		// Pools three smoke instances by cycling through the prefab array, so that array needs at
		// least one entry. Each instance starts inactive under the Effects object.
		for (int i = 0; i < 3; ++i ) {
			GameObject obj = Instantiate(smoke[i % smoke.Length]) as GameObject;
			obj.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
			obj.SetActive(false);
			
			obj.GetComponent<SmokeObject>().Init();
			smokes.Add(obj);
		}
		
		bulldozer.transform.localPosition = start.localPosition;
		
		StartCoroutine ("SmokeCreate");
	}

	void Update() {

		if (gamecore.isStart) {
			for(int i=0; i<rocks.Length; ++i) {
				if(rocks[i].rockTrigger.isTrigger) {
					gamecore.DamageEvent (rocks[i].transform.position);
				}
			}
		}

		if (isTimeStop || !gamecore.isStart) {
			return;
		}
		
		if (!isDamage) {
			timer += Time.deltaTime;
			
			wheel1.enabled = false;
			wheel2.enabled = false;
			
			// The rocks reset and a cycle starts only after 5 seconds of running, unpaused game
			// time with no cycle active.
			if (timer > 5f) {
				
				isDamage = true;
				timer = 0f;
				
				for(int i=0; i<rocks.Length; ++i) {
					rocks[i].gameObject.transform.position = rocksPos[i];
				}
				
				StopCoroutine ("LoopEvent");
				StartCoroutine ("LoopEvent");
			}
		}
	}

	public override void TimeStop(bool b) {
		this.isTimeStop = b;
		
		if (b) {
			isPlay = false;
			ani.Stop ();
			wheel1.enabled = false;
			wheel2.enabled = false;
		} else {
			isPlay = true;
			StopCoroutine ("SmokeCreate");
			StartCoroutine ("SmokeCreate");
			ani.Play ();
			wheel1.enabled = true;
			wheel2.enabled = true;
		}
	}

	IEnumerator LoopEvent() {
		// This is a direction only; moveSpeed supplies the pace, so at speed 1 a 4-unit span takes
		// about 4 seconds.
		Vector3 moveVec = (end.localPosition - start.localPosition).normalized;
		bool b = true;
		float timer = 0f;

		if (isMove) {
			wheel1.PlayForward();
			wheel2.PlayForward();
			while (b) {
				if (!isTimeStop) {
					bulldozer.transform.localPosition += moveVec * moveSpeed * Time.deltaTime;
				}
				yield return new WaitForEndOfFrame ();

				// Arrival is tested after the yield, so the drive ends on the first frame whose
				// position lies within 0.1 units of end.
				if (Vector3.Distance (bulldozer.transform.localPosition, end.localPosition) < 0.1f) {
					b = false;
					timer = 0f;
				}
			}
			b = true;
		}

		while(b) {
			if (!isTimeStop) {
				timer+=Time.deltaTime;

				// The bucket moves left at 0.5 units per second for just over 1 second, then after
				// a 1-second pause moves back the same way. It ends close to where it started.
				bucket.transform.localPosition -= new Vector3(0.5f*Time.deltaTime, 0f, 0f);
			}
			wheel1.enabled = false;
			wheel2.enabled = false;

			yield return new WaitForEndOfFrame ();

			if(timer > 1f) {
				b = false;
				timer = 0f;
			}
		}

		yield return new WaitForSeconds (1f);

		b = true;

		while(b) {
			if (!isTimeStop) {
				timer+=Time.deltaTime;

				bucket.transform.localPosition += new Vector3(0.5f*Time.deltaTime, 0f, 0f);
			}
			wheel1.enabled = false;
			wheel2.enabled = false;

			yield return new WaitForEndOfFrame ();
			
			if(timer > 1f) {
				b = false;
				timer = 0f;
			}
		}


		if (isMove) {

			// Swapping from and to makes PlayForward spin the wheels the other way for the trip
			// back. The second swap after arrival restores the original direction for the next
			// cycle.
			Vector3 vec = wheel1.to;
			wheel1.to = wheel1.from;
			wheel1.from = vec;
			
			vec = wheel2.to;
			wheel2.to = wheel2.from;
			wheel2.from = vec;

			wheel1.PlayForward();
			wheel2.PlayForward();

			b = true;
			while (b) {
				if (!isTimeStop) {
					bulldozer.transform.localPosition -= moveVec * moveSpeed * Time.deltaTime;
				}
				yield return new WaitForEndOfFrame ();
				
				if (Vector3.Distance (bulldozer.transform.localPosition, start.localPosition) < 0.1f) {
					b = false;
				}
			}
			wheel1.enabled = false;
			wheel2.enabled = false;
			
			vec = wheel1.to;
			wheel1.to = wheel1.from;
			wheel1.from = vec;
			
			vec = wheel2.to;
			wheel2.to = wheel2.from;
			wheel2.from = vec;
		}

		isDamage = false;
	}

	IEnumerator SmokeCreate() {
		
		// A random first delay of up to 2 seconds offsets the first puff from other emitters.
		yield return new WaitForSeconds(Random.Range(0f, 2f));
		
		while(isPlay) {
			if (gamecore.isStart) {
				GameObject obj = smokes[Mathf.Clamp(smokeIndex, 0, smokes.Count)];
				
				if(obj != null) {
					obj.transform.position = spawner.transform.position;
					obj.GetComponent<SmokeObject>().Play ();
				}
				// The index wraps after the last pooled puff, so the three puffs are reused in
				// order.
				smokeIndex ++;
				if(smokeIndex >= smokes.Count) {
					smokeIndex = 0;
				}
			}
			yield return new WaitForSeconds(2f);
		}
	}
}
