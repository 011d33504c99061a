/*
 * Plays the punchball clip forward when the balloon is in the trigger, then plays it in reverse
 * from the end one second later. Time stop freezes both the timer and the animation.
 */
using UnityEngine;

public class PunchBallObject : ObjectController
{
	[SerializeField]
	private Animation animation;

	float timer;

	public override void Init()
	{
		objectName = "Altar";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}

	void Update()
	{
		if (isTimeStop)
		{
			return;
		}

		if (isDamage)
		{
			timer += Time.deltaTime;
			
			if (timer > 1f)
			{
				isDamage = false;
				animation["punchball"].speed = -1;
				animation["punchball"].normalizedTime = 1f;
				animation.Play();
			}
		}
	}

	void OnTriggerStay2D(Collider2D col)
	{
		if (col.tag.Equals("balloon"))
		{
			// Checking isPlaying blocks a new swing while the reverse play is still running.
			if (!isDamage && !animation.isPlaying)
			{
				isDamage = true;
				timer = 0;

				animation["punchball"].speed = 1;
				animation["punchball"].time = 0f;
				animation.Play();
			}
		}
	}

	public override void TimeStop(bool b)
	{
		isTimeStop = b;

		if (b)
		{
			animation.enabled = false;
		}
		else
		{
			animation.enabled = true;
		}
	}
}
