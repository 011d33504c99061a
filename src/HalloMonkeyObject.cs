/*
 * A monkey that throws a fruit toward the spot where the balloon was when it came into range.
 * Contact picks the left or right throw animation by the balloon's side and stores the balloon's
 * position in vel. During the one-second throw window, Update spawns the fruit on the first frame
 * that shottiming is true. Nothing in this class sets shottiming to true.
 */
using UnityEngine;

public class HalloMonkeyObject : ObjectController {

	HalloGameController hcore;
	[SerializeField] Animator _ani;
	[SerializeField] GameObject shotPointer;
	[SerializeField] GameObject fruit;
	public bool shottiming;

	bool isShot;
	float timer;
	Vector3 vel;
	bool testb;
	
	void Update ()
	{
		if (isShot)
		{
			timer += Time.deltaTime;
			if (timer > 1.0f)
			{
				timer = 0;
				isShot = false;
			}
			if (shottiming && testb)
			{
				GameObject obj = GameObject.Instantiate(fruit) as GameObject;
				obj.transform.position = shotPointer.transform.position;
				// vel changes from the stored target point into an impulse of size 10 along the
				// line from the shot pointer to that point.
				vel = (vel - shotPointer.transform.position).normalized * 10;
				obj.GetComponent<Rigidbody2D>().AddForce(new Vector2(vel.x,vel.y), ForceMode2D.Impulse);
				shottiming = false;
				testb = false;
			}
		}
	}

	public override void Init()
	{
		objectName = "Monkey";
		isDamage = true;
		isTimeStop = false;
		hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();
		isShot = false;
		timer = 0;
	}

	public override void TimeStop(bool b)
	{
		isTimeStop = b;
		if (b)
		{
			_ani.speed = 0;
		}
		else
		{
			_ani.speed = 1;
		}
	}

	void OnTriggerStay2D(Collider2D col)
	{
		if (hcore.balloon._state == BalloonController.BalloonState.STATE_DEATH || hcore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
		{
			return;
		}

		if (col.tag.Equals("balloon") && !isTimeStop && !isShot)
		{
			isShot = true;
			testb = true;
			Vector3 pos = gameObject.transform.position;
			if (pos.x - col.transform.position.x < 0)
			{
				_ani.SetTrigger("rightThrow");
			}
			else
			{
				_ani.SetTrigger("leftThrow");
			}
			vel = hcore.balloon.transform.position;
			timer = 0;
		}
	}
}
