/*
 * A cannon ship that fires volleys while the balloon stays in its trigger and winds down after the
 * balloon leaves. Entering starts ShotEvent, which fires each cannon in turn every turm seconds of
 * unpaused time; each shot spawns a copy of the ball pushed toward the balloon. Leaving replaces
 * that coroutine with FinishEvent, which clears isDamage after one more unpaused second so that a
 * later stay can start firing again.
 */
using UnityEngine;
using System.Collections;

public class HalloGhostShipObject : ObjectController {

	HalloGameController hcore;
	[SerializeField] Transform[] canonBody;
	[SerializeField] ParticleSystem[] ptc;
	[SerializeField] Transform[] point;
	[SerializeField] GameObject ball;

	[SerializeField] float turm = 2;
	bool isShot;

	public override void Init()
	{
		objectName = "GhostShip";
		isDamage = false;
		isTimeStop = false;
		hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();

		objectTrans = transform;
	}

	void OnTriggerStay2D(Collider2D col)
	{
		// isDamage stays true until FinishEvent completes, so staying in the trigger does not
		// restart the volley coroutine every frame.
		if (col.tag.Equals("balloon") && !isTimeStop && !isDamage)
		{
			isDamage = true;
			StopAllCoroutines();
			StartCoroutine("ShotEvent");
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag.Equals("balloon"))
		{
			StopAllCoroutines();
			StartCoroutine("FinishEvent");
		}
	}

	IEnumerator ShotEvent()
	{
		bool b = true;
		float t = 0;
		while (b)
		{
			if (!isTimeStop)
			{
				t += Time.deltaTime;
				if (!isShot)
				{
					if (t > turm)
					{
						t = 0;
						isShot = true;
						// canonBody, ptc and point share the same index, so ptc and point need at
						// least as many entries as canonBody. The shots in a volley are 0.1 s
						// apart, and t does not advance during those waits.
						for (int i = 0; i < canonBody.Length; i++)
						{
							canonBody[i].GetComponent<TweenScale>().ResetToBeginning();
							canonBody[i].GetComponent<TweenScale>().PlayForward();
							ptc[i].time = 0;
							ptc[i].Play();
							GameObject obj = GameObject.Instantiate(ball) as GameObject;
							obj.SetActive(true);
							obj.transform.position = point[i].position;
							obj.transform.localScale = Vector3.one;
							obj.GetComponent<HalloCanonBallObject>().Init();
							obj.GetComponent<Rigidbody2D>().AddForce((hcore.balloon.transform.position - point[i].position).normalized * 200, ForceMode2D.Force);
							yield return new WaitForSeconds(0.1f);
						}
					}
				}
				else
				{
					if (t > 0.5f)
					{
						isShot = false;
					}
				}
			}
			yield return new WaitForEndOfFrame();
		}
	}

	IEnumerator FinishEvent()
	{
		float t = 0;
		while (isDamage)
		{
			if (!isTimeStop)
			{
				t += Time.deltaTime;
			}
			if (t >= 1.0f)
			{
				isDamage = false;
				t = 1.0f;
			}
			yield return new WaitForEndOfFrame();
		}
	}

	public override void TimeStop(bool b)
	{
		isTimeStop = b;
		if (b)
		{
			
		}
	}
}
