/*
 * Runs a static crane whose line either bobs through a scale tween with the iron bar pinned to its
 * hook, or, for the fall type, drops the bar under physics when the balloon enters the crane's
 * trigger and resets it ten seconds later. isDamage allows one drop per cycle and isFalling marks
 * the bar as free; TimeStop freezes the tween and the bar's physics and restores them on resume.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CraneObject : ObjectController
{

    [SerializeField] private TweenScale lineTween;

    [SerializeField] private GameObject point;
    [SerializeField] private Rigidbody2D ironbar;

    [SerializeField] private float downScaleY = 4.0f;
    [SerializeField] private float downSpeedforSec = 1.5f;
    [SerializeField] private float fallWaitTime = 1.0f;
    /// <summary>
    /// True only between the bar's release and its reset; TimeStop reads it to decide whether to
    /// restore physics.
    /// </summary>
    private bool isFalling = false;

    public CraneType type;
    public enum CraneType
    {
        TYPE_UPDOWN,
        TYPE2_FALL,
    }

    public float GetDownScaleY() { return downScaleY; }
    public void SetDownScaleY(float f) { downScaleY = f; }

    public float GetDownSpeedforSec() { return downSpeedforSec; }
    public void SetDownSpeedforSec(float f) { downSpeedforSec = f; }

    public float GetFallWaitTime() { return fallWaitTime; }
    public void SetFallWaitTime(float f) { fallWaitTime = f; }

    public override void Init()
	{
		objectName = "Crane";
		isDamage = false;
		isTimeStop = false;
		
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		ironbar.isKinematic = true;

		if(type == CraneType.TYPE_UPDOWN)
		{
			lineTween.to = new Vector3(1,downScaleY,1);
		}
		else if(type == CraneType.TYPE2_FALL)
		{
			lineTween.enabled = false;
			// The fall type keeps its line at unit scale with the tween off.
			lineTween.gameObject.transform.localScale = new Vector3(1,1,1);
		}
	}

	void Update()
	{
		if(isTimeStop)
			return;
		
		if(type == CraneType.TYPE_UPDOWN)
		{
			// Only the up-down type pins the bar each frame; the fall type's bar stays where it is
			// while kinematic.
			ironbar.gameObject.transform.position = point.transform.position;
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag.Equals("balloon"))
		{
			if(isDamage == false && type == CraneType.TYPE2_FALL)
			{
				isDamage = true;
				
				// Stops every coroutine on this component before the drop starts.
				StopAllCoroutines();
				
				StartCoroutine("StartFall");
			}
		}
	}
	
	public void TweenScaleFinish()
	{
		Vector3 vec = lineTween.to;
		lineTween.to = lineTween.from;
		lineTween.from = vec;
		// Reverses direction for the next pass, e.g. 4 / 1.5 ≈ 2.67 s per pass, after a random 0–2
		// s delay.
		lineTween.duration = (downScaleY/downSpeedforSec);
		lineTween.delay = Random.Range(0.0f,2.0f);
		lineTween.ResetToBeginning();
		lineTween.PlayForward();
	}
	
	IEnumerator StartFall()
	{
		bool b = true;
		
		float timer = 0;
		
		while(b)
		{
			if(!isTimeStop)
				timer += Time.deltaTime;
			
			yield return new WaitForEndOfFrame();
			
			if(timer > fallWaitTime)
			{
				isFalling = true;
				b = false;
				
				ironbar.isKinematic = false;
			}
		}
		
		b = true;
		
		timer = 0;
		
		while(b)
		{
			if(!isTimeStop)
				timer += Time.deltaTime;
			
			yield return new WaitForEndOfFrame();
			
			if(timer > 10.0f)
			{
				b = false;
				// Clearing isDamage lets the next balloon contact trigger another drop.
				isDamage = false;
				isFalling = false;
				ironbar.isKinematic = true;
				
				ironbar.gameObject.transform.position = point.transform.position;
			}
		}
	}
	
	public override void TimeStop(bool b)
	{
		isTimeStop = b;
		
		if(b)
		{
			lineTween.enabled = false;
			ironbar.isKinematic = true;
		}
		else
		{
			if(type == CraneType.TYPE_UPDOWN)
				lineTween.enabled = true;
			
			if(type == CraneType.TYPE2_FALL && isDamage && isFalling)
			{
				ironbar.isKinematic = false;
			}
		}
	}

}
