/*
 * Repeatedly plays a TweenRotation after a random wait, with optional random duration and target
 * angles. SetRandom arms a cycle, and Update counts the wait down and starts the tween. With
 * ispingpong, SetPingPong runs on finish and plays the tween back; when isRandomRotate is set, it
 * then hands over to OnFinished, which calls SetRandom to begin the next cycle.
 */
using UnityEngine;

public class RandomTweenRotate : MonoBehaviour 
{
	public TweenRotation tween;

	public bool isRandomTime;
	public float mintime;
	public float maxtime;

	public bool isRandomDuration;
	public float minduration;
	public float maxduration;

	public bool isRandomRotate;
	public Vector3 minrotate = Vector3.zero;
	public Vector3 maxrotate = Vector3.zero;

	public bool ispingpong;
	/// <summary>
	/// Both delegates are built in Start from method names, so SetPingPong and OnFinished must keep
	/// those names.
	/// </summary>
	EventDelegate pingpong;
	EventDelegate finished;

	private bool isani;
	private float timer;

	void Start () 
	{
		pingpong = new EventDelegate(this, "SetPingPong");
		finished = new EventDelegate(this, "OnFinished");

		SetRandom();
	}
	
	void Update () 
	{
		if(!isani)
		{
			if(timer > 0f)
			{
				timer -= Time.deltaTime;
			}
			else
			{
				tween.ResetToBeginning();
				tween.PlayForward();

				if(ispingpong)
				{
					tween.RemoveOnFinished(finished);
					tween.AddOnFinished(pingpong);
				}

				isani = true;
			}
		}
	}

	public void SetRandom()
	{
		isani = false;
		if(isRandomTime)
		{
			// When isRandomTime is off, the timer stays at or below zero after the first
			// countdown, so each later cycle starts at once.
			timer = Random.Range(mintime, maxtime);
		}

		if(isRandomDuration)
		{
			tween.duration = Random.Range(minduration, maxduration);
		}

		if(isRandomRotate)
		{
			tween.from = tween.transform.localEulerAngles;
			tween.to = new Vector3(Random.Range(minrotate.x, maxrotate.x), Random.Range(minrotate.y, maxrotate.y), Random.Range(minrotate.z, maxrotate.z));
		}
	}

	public void SetPingPong()
	{
		Vector3 vec = tween.from;
		tween.from = tween.to;
		tween.to = vec;

		tween.ResetToBeginning();
		tween.PlayForward();

		if(isRandomRotate)
		{
			// Without isRandomRotate the pingpong handler stays attached, so the tween keeps
			// bouncing between the same two angles.
			tween.RemoveOnFinished(pingpong);
			tween.AddOnFinished(finished);
		}
	}

	public void OnFinished()
	{
		SetRandom();
	}

	public void PlayRotation()
	{
		tween.enabled = true;
	}


	public void StopRotation()
	{
		tween.enabled = false;
	}
}
