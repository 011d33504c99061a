/*
 * Runs a repeating job for the car. After 5 s of idle it drives from start to end (if isMove),
 * then pours cement from a pool for cementTime seconds while an Animator trigger plays. It then
 * waits 3 s, and either drives back or simply waits waitTime. Init places the car at start and
 * fills the smoke and cement pools that SmokeCreate and CreateOil cycle round-robin. isDamage
 * marks a job in progress so Update starts no other, and LoopEvent clears it at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RemiconObject : ObjectController
{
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

	public GameObject point;
	public GameObject cement;
	public GameObject spawner;
	public GameObject[] smoke;

	/// <summary>
	/// LoopEvent reads these fields while it runs, so changes to moveSpeed and cementTime take
	/// effect mid-job.
	/// </summary>
	public bool GetIsMove() { return isMove; }
	public void SetIsMove(bool b) { isMove = b; }

	public float GetMoveSpeed() { return moveSpeed; }
	public void SetMoveSpeed(float f) { moveSpeed = f; }

	public float GetWaitTime() { return waitTime; }
	public void SetWaitTime(float f) { waitTime = f; }

	public float GetCementTime() { return cementTime; }
	public void SetCementTime(float f) { cementTime = f; }

	
	[SerializeField]
	private bool isMove = true;

	[SerializeField]
	private float moveSpeed = 1f;

	[SerializeField]
	private float waitTime = 15f;

	[SerializeField]
	private float cementTime = 20f;

	List<GameObject> objectList = new List<GameObject>();
	List<GameObject> smokes = new List<GameObject>();

	bool isDrop;

	bool isPlay = true;

	int smokeIndex;
	int oilIndex;

	float timer;

	public override void Init()
	{
		objectName = "Remicon";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		timer = 0f;
		isDrop = false;
		car.transform.localPosition = start.localPosition;

		for (int i = 0; i < 3; i++)
		{
			GameObject ptc = (GameObject)Instantiate(smoke[i % smoke.Length]);
			ptc.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
			ptc.SetActive(false);
			ptc.GetComponent<SmokeObject>().Init();

			smokes.Add(ptc);
		}

		for (int i = 0; i < 7; i++)
		{
			GameObject obj = (GameObject)Instantiate(cement);
			obj.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
			obj.SetActive(false);
			obj.GetComponent<CementObject>().Init();

			objectList.Add(obj);
		}

		for (int i = 0; i < wheel.Length; i++)
		{
			wheel[i].enabled = false;
		}

		StartCoroutine("SmokeCreate");
	}

	void Update()
	{
		if (isTimeStop || !gamecore.isStart)
		{
			return;
		}

		if (!isDamage)
		{
			timer += Time.deltaTime;

			for (int i = 0; i < wheel.Length; i++)
			{
				wheel[i].enabled = false;
			}

			// Stopping LoopEvent before starting it keeps only one job running.
			if (timer > 5f)
			{
				isDamage = true;
				timer = 0f;
				StopCoroutine("LoopEvent");
				StartCoroutine("LoopEvent");
			}
		}
	}

	public override void TimeStop(bool b)
	{
		isTimeStop = b;

		if (b)
		{
			isPlay = false;
			ani.speed = 0;
			// CreateOil is stopped rather than paused, so resuming restarts it with its 3 s
			// lead-in.
			if (isDrop)
			{
				StopCoroutine("CreateOil");
			}

			for (int i = 0; i < wheel.Length; i++)
			{
				wheel[i].enabled = false;
			}
		}
		else
		{
			isPlay = true;
			StopCoroutine("SmokeCreate");
			StartCoroutine("SmokeCreate");
			if (isDrop)
			{
				StartCoroutine("CreateOil");
			}

			ani.speed = 1;
			// Wheels are re-enabled on resume even when the car is parked. The cement and 3 s wait
			// loops in LoopEvent, and Update's idle branch, switch them off again on the next
			// frame.
			for (int i = 0; i < wheel.Length; i++)
			{
				wheel[i].enabled = true;
			}
		}
	}

	IEnumerator LoopEvent()
	{
		// The car moves along the unit vector from start to end. With end 6 units right of start
		// and moveSpeed 1, the drive takes about 6 s.
		Vector3 moveVec = (end.localPosition - start.localPosition).normalized;

		bool b = true;

		// This local timer hides the field timer, so the job leaves Update's idle count untouched.
		float timer = 0;

		

		if (isMove)
		{
			for (int i = 0; i < wheel.Length; i++)
			{
				wheel[i].PlayForward();
			}

			while (b)
			{
				if (!isTimeStop)
				{
					car.transform.localPosition += moveVec * moveSpeed * Time.deltaTime;
				}
				yield return new WaitForEndOfFrame();

				// Arrival counts once the car is within 0.1 units of the target.
				if (Vector3.Distance(car.transform.localPosition, end.localPosition) < 0.1f)
				{
					b = false;
					timer = 0f;
				}
			}

			b = true;
		}

		isDrop = true;
		StartCoroutine("CreateOil");

		// The Animator trigger fires once when pouring starts and again when it ends.
		ani.SetTrigger("isTrigger");
		while (b)
		{
			if (!isTimeStop)
			{
				timer += Time.deltaTime;
			}

			// Wheels are turned off on every frame of this wait, so a time-stop resume cannot
			// leave them spinning while parked.
			for (int i = 0; i < wheel.Length; i++)
			{
				wheel[i].enabled = false;
			}

			yield return new WaitForEndOfFrame();

			if (timer > cementTime)
			{
				b = false;
				timer = 0f;
				isDrop = false;
			}
		}

		ani.SetTrigger("isTrigger");
		b = true;

		while (b)
		{
			if (!isTimeStop)
			{
				timer += Time.deltaTime;
			}

			for (int i = 0; i < wheel.Length; i++)
			{
				wheel[i].enabled = false;
			}

			yield return new WaitForEndOfFrame();

			if (timer > 3f)
			{
				b = false;
				timer = 0f;
			}
		}

		if (isMove)
		{
			for (int i = 0; i < wheel.Length; i++)
			{
				// Swapping each tween's from and to makes the wheels turn the other way for the
				// return. They are swapped back afterwards so the next trip starts forward.
				Vector3 v = wheel[i].to;
				wheel[i].to = wheel[i].from;
				wheel[i].from = v;
				wheel[i].PlayForward();
			}
			b = true;

			while (b)
			{
				if (!isTimeStop)
				{
					car.transform.localPosition -= moveVec * moveSpeed * Time.deltaTime;
				}
				yield return new WaitForEndOfFrame();

				if (Vector3.Distance(car.transform.localPosition, start.localPosition) < 0.1f)
				{
					b = false;
				}
			}

			for (int i = 0; i < wheel.Length; i++)
			{
				wheel[i].enabled = false;
				Vector3 v = wheel[i].to;
				wheel[i].to = wheel[i].from;
				wheel[i].from = v;
			}
		}
		else
		{
			b = true;

			while (b)
			{
				if (!isTimeStop)
				{
					timer += Time.deltaTime;
				}

				yield return new WaitForEndOfFrame();

				if (timer > waitTime)
				{
					b = false;
					timer = 0f;
				}
			}
		}

		isDamage = false;

	}

	IEnumerator SmokeCreate()
	{
		yield return new WaitForSeconds(Random.Range(0f, 2f));

		while (isPlay)
		{
			if (gamecore.isStart)
			{
				// Every 2 s the next of the 3 pooled smoke objects plays at the spawner.
				GameObject obj = smokes[Mathf.Clamp(smokeIndex, 0, smokes.Count) ];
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

			yield return new WaitForSeconds(2f);
		}
	}

	IEnumerator CreateOil()
	{
		yield return new WaitForSeconds(3f);

		while (isDrop)
		{
			yield return new WaitForSeconds(1f);

			if (!isTimeStop)
			{
				if (objectList[oilIndex] != null)
				{
					CementObject obj = objectList[oilIndex].GetComponent<CementObject>();

					// A busy cement slot is skipped after one frame, and the index advances
					// regardless, cycling through the 7 slots.
					if (obj.alive)
					{
						yield return null;
					}
					else
					{
						obj.transform.position = point.transform.position;
						obj.Play();
					}
				}


				oilIndex++;
				if (oilIndex >= objectList.Count)
				{
					oilIndex = 0;
				}
			}
		}
	}
}
