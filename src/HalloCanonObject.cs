/*
 * Implements a cannon crewed by one random skeleton. While the balloon stays in its trigger,
 * ShotEvent aims the barrel at the balloon and fires balls. When the balloon leaves, FinishEvent
 * turns the barrel back to zero over 1 second. isDamage works as a busy flag here: set when
 * shooting starts and cleared only when the barrel has returned. TimeStop pauses timing and
 * animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class HalloCanonObject : ObjectController
{

	HalloGameController hcore;

	private GameObject skeleton;
	private Animation ani;
	[SerializeField]
	private GameObject[] skeletons;
	[SerializeField]
	private AnimationClip idle;
	[SerializeField]
	private AnimationClip attack;
	[SerializeField]
	private AnimationClip handup;
	[SerializeField]
	private Transform canonBody;
	[SerializeField]
	private ParticleSystem ptc;
	[SerializeField]
	private Transform point;
	[SerializeField]
	private GameObject ball;

	
	private bool isShot;
	[SerializeField]
	private float turm = 1f;
	private bool isinit;

	// Use this for initialization
	public override
	void Init ()
	{
		objectName = "Canon";
		isDamage = false;
		isTimeStop = false;
		hcore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<HalloGameController> ();	
		objectTrans = transform;

		// The skeleton is chosen once, so later Init calls keep the same one.
		if (isinit == false) {
			int r = Random.Range (0, skeletons.Length);
			for (int i = 0; i < skeletons.Length; i++) {
				if (r == i)
					skeletons [i].SetActive (true);
				else
					skeletons [i].SetActive (false);	
			}
			skeleton = skeletons [r];
			ani = skeleton.GetComponent<Animation> ();
			ani.AddClip (idle, "idle");
			ani.AddClip (attack, "attack");
			ani.AddClip (handup, "handup");
		}
		ani.Play ("idle");

		isinit = true;
	}
	
	void OnTriggerStay2D (Collider2D col)
	{
		// The isDamage check lets the stay callback start shooting only once per visit. It stays
		// blocked until FinishEvent completes.
		if (col.tag.Equals ("balloon") && isTimeStop == false && isDamage == false) {
			isDamage = true;
			StopAllCoroutines();
			StartCoroutine("ShotEvent");
		}
	}

	void OnTriggerExit2D (Collider2D col)
	{
		if (col.tag.Equals ("balloon"))
        {
			StopAllCoroutines();
			StartCoroutine("FinishEvent");
        }

	}

	IEnumerator ShotEvent()
	{
		bool b = true;
		float t = 0f;
		ani.Play ("attack");
		// This first wait uses scaled time and does not check isTimeStop.
		yield return new WaitForSeconds (0.5f);
		while (b) {
			if(isTimeStop == false)
			{
			t+=Time.deltaTime;
			Vector3 p = objectTrans.localEulerAngles;
			// Vector3.Angle is unsigned, from 0 to 180. With the balloon straight above, the angle
			// is 90, giving z of -90 on a mirrored cannon and 270 otherwise.
			if(p.y!=0f)
			canonBody.localEulerAngles = new Vector3 (0f, 0f,-Vector3.Angle( (hcore.balloon.transform.position-transform.position),Vector3.right));
			else
			canonBody.localEulerAngles = new Vector3 (0f, 0f,(Vector3.Angle( (hcore.balloon.transform.position-transform.position),Vector3.right))+180f);
			// A shot fires once t passes turm, and t then restarts. isShot clears after 0.5
			// seconds, but t keeps counting. With turm at 1, shots come about every second, and a
			// turm below 0.5 still waits about 0.5 seconds.
			if(isShot==false)
			{
				if(t>turm)
				{
				ani.Play ("handup");
				t=0f;
				isShot=true;
				canonBody.GetComponent<TweenScale>().ResetToBeginning();
				canonBody.GetComponent<TweenScale>().PlayForward();
				ptc.time=0f;
				ptc.Play();
				GameObject go= Instantiate(ball)as GameObject;
				go.SetActive(true);
				go.transform.position = point.position;
				go.transform.localScale = Vector3.one;
				go.GetComponent<HalloCanonBallObject>().Init();
				// The ball gets an impulse of 2 toward where the balloon is at the moment of
				// firing.
				go.GetComponent<Rigidbody2D>().AddForce((hcore.balloon.transform.position-point.position).normalized*2f,ForceMode2D.Impulse);
				}
			}
			else
				if(t>0.5f)
				{
				isShot=false;
				}
			}
			yield return new WaitForEndOfFrame();
		}
	}

	IEnumerator FinishEvent()
	{
		float t = 0f;
		float prevZ = canonBody.localEulerAngles.z;
		// Angles above 90 are shifted down, so 350 becomes -10 and the lerp turns the short way to
		// 0.
		if(prevZ>90f)
			prevZ-=360f;
		ani.Play ("idle");
		while (isDamage) {
			if (isTimeStop == false)
				t += Time.deltaTime;
			// Capping t at 1 makes the last frame land exactly at 0, and clearing isDamage ends
			// the loop after that frame.
			if (t >= 1f) {
				isDamage = false;		
				t = 1f;
			}			
			canonBody.localEulerAngles = new Vector3 (0f, 0f, Mathf.Lerp (prevZ, 0f, t));
			yield return new WaitForEndOfFrame ();
		}
	}

	public override
	void TimeStop (bool b)
	{
		isTimeStop = b;
		if(b)
		{
            if(ani != null)
			    ani.enabled = false;
		}
		else
		{
            if (ani != null)
                ani.enabled = true;
        }
	}
}
