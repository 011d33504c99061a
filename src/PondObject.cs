/*
 * Plays periodic smoke from Init onward and, after the balloon first touches the pond collider,
 * starts the pond animation and drips oil from a pool. Init must run first, because it fills the
 * smoke and oil pools that SmokeCreate and CreateOil cycle through round-robin. TimeStop pauses by
 * clearing the loop flags and restarts both coroutines on resume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PondObject : ObjectController
{
	public GameObject spawner;
	public GameObject oil_spawner;
	public GameObject[] smoke;
	public GameObject oil;
	public Animation pondAnimator;
	public AnimationClip clip;
	public BoxCollider2D pondCollider;
	BalloonController balloon;
	public Animation[] bubbles;


	List<GameObject> objectList = new List<GameObject>();
	List<GameObject> smokes = new List<GameObject>();

	bool isDrop;
	bool isTouch;
	bool isPlay = true;
	int smokeIndex;
	int oilIndex;

	override public void Init()
	{
		objectName = "Pond";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		for(int i=0; i<4; i++)
		{
			// The four smoke objects cycle through the smoke prefabs by i % smoke.Length, so with
			// two prefabs they alternate 0,1,0,1.
			GameObject ptc = (GameObject)Instantiate(smoke[i % smoke.Length]);
			ptc.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
			ptc.SetActive(false);
			ptc.GetComponent<SmokeObject>().Init();

			smokes.Add(ptc);
		}

		isPlay = true;
		isDrop = false;
		StartCoroutine("SmokeCreate");

		for (int i = 0; i < 7; i++)
		{
			GameObject obj = (GameObject)Instantiate(oil);
			obj.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
			obj.SetActive(false);
			obj.GetComponent<OilObject>().Init();

			objectList.Add(obj);
		}

		// The idle clip is held on its first frame at speed 0 until Update sets speed 1 and plays
		// it on the first touch.
		pondAnimator.AddClip(clip, "idle");
		pondAnimator.clip = pondAnimator.GetClip("idle");
		pondAnimator.Play();
		pondAnimator.Stop();
		pondAnimator["idle"].speed = 0;
		pondAnimator["idle"].enabled = true;
		pondAnimator["idle"].time = 0f;
		isTouch = false;
	}

	void Update()
	{
		if(balloon == null)
		{
			if(GameObject.FindGameObjectWithTag("balloon") != null)
			{
				balloon = GameObject.FindGameObjectWithTag("balloon").GetComponent<BalloonController>();
			}
		}
		else
		{
			// isTouch makes this fire only once per Init, so oil dripping starts only on the first
			// contact.
			if (!isTouch && !isTimeStop)
			{
				if (pondCollider.IsTouching(balloon.collider))
				{
					pondAnimator["idle"].speed = 1;
					pondAnimator.Play();

					isTouch = true;
					isDrop = true;
					StartCoroutine("CreateOil");
				}
			}
		}
	}

	void OnTriggerStay2D(Collider2D col)
	{
		// While the balloon stays in the trigger it is showered every physics step, except after
		// death or stage clear.
		if (gamecore.balloon._state.Equals(BalloonController.BalloonState.STATE_DEATH) || gamecore.balloon._state.Equals(BalloonController.BalloonState.STATE_CLEAR))
		{
			return;
		}

		if (col.tag.Equals("balloon"))
		{
			gamecore.balloon.OilShower();
		}
	}

	public override void TimeStop(bool b)
	{
		isTimeStop = b;

		if (b)
		{
			isPlay = false;
			isDrop = false;

			for(int i=0; i<bubbles.Length; i++)
			{
				bubbles[i].enabled = false;
			}
		}
		else
		{
			isPlay = true;

			// Oil resumes only if the pond was already touched. CreateOil is restarted anyway, but
			// it finds isDrop false and ends after its 3 s wait.
			if (isTouch)
			{
				isDrop = true;
			}

			for (int i = 0; i < bubbles.Length; i++)
			{
				bubbles[i].enabled = true;
			}

			StopCoroutine("SmokeCreate");
			StartCoroutine("SmokeCreate");
			StopCoroutine("CreateOil");
			StartCoroutine("CreateOil");
		}
	}

	IEnumerator SmokeCreate()
	{
		// A random start delay of 0 to 2 s keeps several ponds from puffing in step.
		yield return new WaitForSeconds(Random.Range(0f, 2f));

		while (isPlay)
		{
			if (gamecore.isStart)
			{
				// Every 1.4 s each puff lands at the spawner, offset by an x from -1.5 to 2 and a
				// y from 0 to 1.
				Vector3 pos = new Vector3(Random.Range(-1.5f, 2f), Random.Range(0f, 1f), 0f);
				GameObject obj = smokes[Mathf.Clamp(smokeIndex, 0, smokes.Count) ];
				if (obj != null)
				{
					obj.transform.position = spawner.transform.position + pos;
					obj.GetComponent<SmokeObject>().Play();
				}

				smokeIndex++;
				if (smokeIndex >= smokes.Count)
				{
					smokeIndex = 0;
				}
			}

			yield return new WaitForSeconds(1.4f);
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
					OilObject obj = objectList[oilIndex].GetComponent<OilObject>();

					// A slot whose oil is still alive is skipped after one extra frame. The index
					// still advances, so with 7 slots each slot is retried about every 7 s.
					if (obj.alive)
					{
						yield return null;
					}
					else
					{
						obj.transform.position = oil_spawner.transform.position;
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
