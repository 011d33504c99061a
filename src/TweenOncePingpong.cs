/*
 * Plays an object's NGUI tweens back once after a delay. Start caches the alpha, position,
 * rotation and scale tweens. When its tween exists, each public method starts a coroutine that
 * waits time seconds and plays that tween in reverse. With selfDestroy, it then waits the tween's
 * duration and destroys the object. The methods return without effect if called before Start has
 * run.
 */
using UnityEngine;
using System.Collections;

public class TweenOncePingpong : MonoBehaviour {

	public float time;

	public bool selfDestroy;

	private TweenAlpha ta;
	private TweenPosition tp;
	private TweenRotation tr;
	private TweenScale ts;

	// Use this for initialization
	void Start ()
	{
		ta = GetComponent<TweenAlpha>();
		tp = GetComponent<TweenPosition>();
		tr = GetComponent<TweenRotation>();
		ts = GetComponent<TweenScale>();
	}

	public void AlphaOncePingpong()
	{
		if(ta == null)
		{
			return;
		}

		StartCoroutine(AlphaCoroutine());
	}

	IEnumerator AlphaCoroutine()
	{
		yield return new WaitForSeconds(time);
		if(ta != null)
		{
			ta.PlayReverse();
		}

		if(selfDestroy)
		{
			// Waiting one duration lets the reverse play reach its end before the object goes; if
			// several coroutines are running, the first to get here destroys it.
			yield return new WaitForSeconds(ta.duration);
			Destroy(gameObject);
		}
	}

	public void PositionOncePingpong()
	{
		if(tp == null)
		{
			return;
		}
		
		StartCoroutine(PositionCoroutine());
	}
	
	IEnumerator PositionCoroutine()
	{
		yield return new WaitForSeconds(time);
		if(tp != null)
		{
			tp.PlayReverse();
		}
		
		if(selfDestroy)
		{
			yield return new WaitForSeconds(tp.duration);
			Destroy(gameObject);
		}
	}

	public void RotationOncePingpong()
	{
		if(tr == null)
		{
			return;
		}
		
		StartCoroutine(RotationCoroutine());
	}
	
	IEnumerator RotationCoroutine()
	{
		yield return new WaitForSeconds(time);
		if(tr != null)
		{
			tr.PlayReverse();
		}

		if(selfDestroy)
		{
			yield return new WaitForSeconds(tr.duration);
			Destroy(gameObject);
		}
	}

	public void ScaleOncePingpong()
	{
		if(ts == null)
		{
			return;
		}
		
		StartCoroutine(ScaleCoroutine());
	}
	
	IEnumerator ScaleCoroutine()
	{
		yield return new WaitForSeconds(time);
		if(ts != null)
		{
			ts.PlayReverse();
		}

		if(selfDestroy)
		{
			yield return new WaitForSeconds(ts.duration);
			Destroy(gameObject);
		}
	}
}
