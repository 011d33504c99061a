/*
 * Manages a pooled falling object. Init hides it, and Play drops it under physics with a scale
 * tween. Hitting anything, or living more than 5 s, runs Destroy, which plays the particles and
 * deactivates the object for reuse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RainObject : ObjectController
{
	public GameObject ptc;

	public bool alive;

	ParticleSystem particles;

	float timer;

	void Update()
	{
		if (alive && !isTimeStop)
		{
			timer += Time.deltaTime;
			// Destroy is started again on every frame past 5 s. The extra copies stop at the alive
			// check once the first copy has cleared alive.
			if (timer > 5f)
			{
				StartCoroutine("Destroy");
			}
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		GetComponent<SpriteRenderer>().enabled = false;

		particles.Play();
		StartCoroutine("Destroy");
	}

	public override void Init()
	{
		objectName = "Rain";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		if (ptc != null)
		{
			GameObject obj = (GameObject)Instantiate(ptc);
			obj.transform.parent = transform;
			obj.transform.position = transform.position;
			particles = obj.GetComponent<ParticleSystem>();
			particles.Stop();
		}
		gameObject.SetActive(false);
	}

	public override void TimeStop(bool b)
	{
		isTimeStop = b;

		if (b)
		{
			if (alive)
			{
				GetComponent<Rigidbody2D>().isKinematic = true;
			}
		}
		else
		{
			if (alive)
			{
				GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
	}

	public void Play()
	{
		alive = true;
		gameObject.SetActive(true);

		GetComponent<CircleCollider2D>().enabled = true;
		GetComponent<Rigidbody2D>().isKinematic = false;

		GetComponent<SpriteRenderer>().enabled = true;
		particles.Stop();

		GetComponent<TweenScale>().ResetToBeginning();
		GetComponent<TweenScale>().PlayForward();
	}

	/// <summary>
	/// Two end-of-frame waits come before the collider and body are shut off. The 0.7 s wait before
	/// deactivating gives the particles time to show.
	/// </summary>
	IEnumerator Destroy()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		GetComponent<CircleCollider2D>().enabled = false;
		GetComponent<Rigidbody2D>().isKinematic = true;

		if (!alive)
		{
			yield break;
		}

		alive = false;

		yield return new WaitForSeconds(0.7f);

		timer = 0f;
		particles.time = 0f;
		particles.Stop();
		transform.eulerAngles = Vector3.zero;
		gameObject.SetActive(false);
	}
}
