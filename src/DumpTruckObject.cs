/*
 * Runs a repeating dump-truck cycle with rock hazards and exhaust smoke. While the game runs and
 * time is not stopped, Update counts 5 idle seconds, returns the rocks to their recorded positions
 * and starts LoopEvent. isDamage stays true for a whole cycle, so only one cycle runs at a time. A
 * cycle may drive the car out, tips it (animator trigger plus effector) for 10 seconds, untips,
 * waits 3 seconds, then drives back or waits waitTime. SmokeCreate separately emits pooled smoke
 * every 2 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DumpTruckObject : ObjectController {


	[SerializeField]
	private Transform start;
	[SerializeField]
	private Transform end;

	[SerializeField]
	private GameObject car;

	[SerializeField]
	private TweenRotation[] wheel;

	[SerializeField]
	private Animator ani;
	[SerializeField]
	private AreaEffector2D effectCol;

    [SerializeField]
    private bool isMove = true;

	[SerializeField]
	private float moveSpeed = 1;
	[SerializeField]
	private float waitTime = 15;

	public GameObject spawner;
	public GameObject[] smoke;

	private int smokeIndex;
    private List<GameObject> smokes = new List<GameObject>();

    [SerializeField]
	private RockObject[] rocks;
	private List<Vector3> rocksPos = new List<Vector3>();

	private float timer = 0;

	private static readonly int anim_Trigger = Animator.StringToHash("isTrigger");

	public override void Init() {
		objectName = "DumpTruck";
		isDamage = false;
		isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		timer = 0;
		effectCol.enabled = false;
		car.transform.localPosition = start.localPosition;

		rocksPos.Clear();
		for (int i = 0; i < rocks.Length; i++) {
			// World positions used to reset the rocks before each cycle; index i matches rocks[i].
			rocksPos.Add (rocks [i].gameObject.transform.position);
		}

		for (int i = 0; i < 3; i++) {
			// Three pooled smokes cycle through the prefabs: with two prefabs the pool is prefab
			// 0, 1, 0.
			GameObject obj = Instantiate (smoke [i % smoke.Length]) as GameObject;
			obj.transform.parent = GameObject.FindGameObjectWithTag ("Effects").transform;
			obj.SetActive (false);
			obj.GetComponent<SmokeObject> ().Init ();
			smokes.Add (obj);
		}

		for (int i = 0; i < wheel.Length; i++) {
			wheel [i].enabled = false;
		}
		StartCoroutine ("SmokeCreate");
	}

	void Update() {

		if (gamecore.isStart) {
			// Any rock whose trigger flag is set raises a damage event every frame. This check
			// comes before the time-stop return, so it also runs while time is stopped.
			foreach (var rock in rocks) {
				if (rock.rockTrigger.isTrigger) {
					gamecore.DamageEvent (rock.transform.position);
				}
			}
		}

		if (isTimeStop || !gamecore.isStart) {
			return;
		}
		if (!isDamage) {
			timer += Time.deltaTime;

			// Between cycles the wheel tweens are disabled each frame, which also undoes the
			// enabling done by a time-stop resume.
			for (int i = 0; i < wheel.Length; i++) {
				wheel [i].enabled = false;
			}

			if (timer > 5) {
				isDamage = true;
				timer = 0;
				for (int i = 0; i < rocks.Length; i++) {
					rocks [i].gameObject.transform.position = rocksPos [i];
				}
                StopCoroutine("LoopEvent");
				StartCoroutine ("LoopEvent");
			}
		}
	}


	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			// Clearing isPlay lets the running SmokeCreate end after its current wait. Resuming
			// sets isPlay again and restarts SmokeCreate.
			isPlay = false;
			ani.speed = 0;
			for (int i = 0; i < wheel.Length; i++) {
				wheel [i].enabled = false;
			}
		}else {
			isPlay = true;
			StopCoroutine ("SmokeCreate");
			StartCoroutine ("SmokeCreate");
			ani.speed = 1;

			for (int i = 0; i < wheel.Length; i++) {
				wheel [i].enabled = true;
			}
		}
	}

	IEnumerator LoopEvent() {



		// Movement happens in local space along start-to-end. This local timer hides the field of
		// the same name.
		Vector3 movevec = (end.localPosition - start.localPosition).normalized;


		bool flag = true;
		float timer = 0;
		if (isMove) {
			
			for (int i = 0; i < wheel.Length; i++) {
				wheel [i].PlayForward ();
			}

			while (flag) {
				if (!isTimeStop) {
					car.transform.localPosition = car.transform.localPosition + (movevec * moveSpeed * Time.deltaTime);
				}
				yield return new WaitForEndOfFrame ();

				// The distance check runs after the yield, and the leg ends within 0.1 units of
				// the end. timer is still 0 when the tipped phase begins.
				if (Vector3.Distance (car.transform.localPosition, end.localPosition) < 0.1f) {
					flag = false;
					timer = 0;
				}
			}
			flag = true;
		}
		ani.SetTrigger ("isTrigger");
		effectCol.enabled = true;

		while (flag) {
			if (!isTimeStop) {
				timer += Time.deltaTime;
			}
			for (int i = 0; i < wheel.Length; i++) {
				wheel [i].enabled = false;
			}
			yield return new WaitForEndOfFrame ();
			// The tipped phase lasts 10 seconds of unpaused time, and the settle phase after it
			// lasts 3.
			if (timer > 10) {
				flag = false;
				timer = 0;
			}
		}
		ani.SetTrigger ("isTrigger");
		effectCol.enabled = false;

		flag = true;
		while (flag) {
			if (!isTimeStop) {
				timer += Time.deltaTime;
			}
			for (int i = 0; i < wheel.Length; i++) {
				wheel [i].enabled = false;
			}
			yield return new WaitForEndOfFrame ();
			if (timer > 3) {
				flag = false;
				timer = 0;
			}
		}
		if (isMove) {
			Vector3 temp;

			for (int i = 0; i < wheel.Length; i++) {
				// Swapping each tween's from and to spins the wheels the other way for the return
				// drive. They are swapped back afterwards, so the next cycle starts in the
				// original direction.
				temp = wheel [i].to;
				wheel [i].to = wheel [i].from;
				wheel [i].from = temp;
				wheel [i].PlayForward ();
			}
			
			flag = true;
			while (flag) {
				if (!isTimeStop) {
					car.transform.localPosition = car.transform.localPosition - (movevec * moveSpeed * Time.deltaTime);
				}
				yield return new WaitForEndOfFrame ();

				if (Vector3.Distance (car.transform.localPosition, start.localPosition) < 0.1f) {
					flag = false;
				}
			}
			for (int i = 0; i < wheel.Length; i++) {
				wheel [i].enabled = false;
				temp = wheel [i].to;
				wheel [i].to = wheel [i].from;
				wheel [i].from = temp;
			}
		} else {
			flag = true;
			timer = 0;
			while (flag) {
				if (!isTimeStop) {
					timer += Time.deltaTime;
				}
				yield return new WaitForEndOfFrame ();
				if (timer > waitTime) {
					flag = false;
					timer = 0;
				}
			}
		}

		// Lets Update begin counting toward the next cycle.
		isDamage = false;
	}

    bool isPlay = true;

	/// <summary>
	/// Starts after a random 0–2 second wait. Then, every 2 seconds while the game has started, it
	/// moves the next pooled smoke to the spawner and plays it, with smokeIndex wrapping to 0 after
	/// the last one.
	/// </summary>
	IEnumerator SmokeCreate() {
		
		yield return new WaitForSeconds (Random.Range(0,2.0f));

		while (isPlay) {
            if (gamecore.isStart) {
                GameObject obj = smokes[Mathf.Clamp(smokeIndex, 0, smokes.Count)];
                if (obj != null)
                {
                    obj.transform.position = spawner.transform.position;
                    obj.GetComponent<SmokeObject>().Play();
                }

                smokeIndex++;
                if (smokeIndex >= smokes.Count)
                {
                    smokeIndex = 0;
                }
            }

			yield return new WaitForSeconds (2);
		}
	}
}
