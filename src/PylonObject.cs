/*
 * Cycles lines between an idle set (lines1) and an animated set (lines2), and shocks the balloon
 * when an active line's trigger fires. lines1, lines2 and triggers are parallel arrays read with
 * the same i, so lines1 and triggers need at least lines2.Length entries. Init must run before
 * TimeStop, because it allocates aniStartValues. Timers advance only while the game has started
 * and time is not stopped.
 */
using UnityEngine;

public class PylonObject : ObjectController
{
	[SerializeField]
	private GameObject[] lines1;

	[SerializeField]
	private SpriteAnimation[] lines2;

	[SerializeField]
	private TriggerCheck[] triggers;

	private bool[] aniStartValues;

	public enum PylonType
	{
		TYPE1 = 0,
		TYPE2 = 1 
	}

	public PylonType type;
	public float waitTime = 10f;
	public float attackTime = 10f;
	public float shockTime = 5f;

	float timer;
	float shockTimer;
	bool isShock;

	bool iswaitTime;

	public override void Init()
	{
		objectName = "Pylon";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		for (int i = 0; i < lines1.Length; i++)
		{
			lines1[i].SetActive(true);
		}

		for (int i = 0; i < lines2.Length; i++)
		{
			lines2[i].gameObject.SetActive(false);
		}

		aniStartValues = new bool[lines2.Length];
	}

	void Update()
	{
		if (gamecore == null || isTimeStop || !gamecore.isStart)
		{
			return;
		}

		if (!isShock)
		{
			for (int i = 0; i < triggers.Length; i++)
			{
				// SetShock's result decides whether the shock took hold. Only then does the
				// shockTime countdown start, and the return skips the line cycle for this frame.
				if (triggers[i].isTrigger && isDamage && !isShock)
				{
					if (gamecore.balloon.SetShock())
					{
						shockTimer = 0;
						isShock = true;
						return;
					}
				}
			}
		}
		else
		{
			shockTimer += Time.deltaTime;
			// After shockTime seconds (5 by default) the balloon is set back to idle. All triggers
			// are cleared so the same contact does not shock again at once.
			if (shockTimer > shockTime)
			{
				shockTimer = 0;
				isShock = false;
				gamecore.balloon.SetIdle();
				for (int i = 0; i < triggers.Length; i++)
				{
					triggers[i].isTrigger = false;
				}
			}
		}

		if (type == PylonType.TYPE1)
		{
			timer += Time.deltaTime;
			for (int i = 0; i < lines2.Length; i++)
			{
				// Once an attack has ended, each line whose animationStart reads false is swapped
				// back to its idle object and its trigger is reset.
				if (!isDamage && !lines2[i].animationStart)
				{
					lines1[i].SetActive(true);
					lines2[i].gameObject.SetActive(false);

					triggers[i].isTrigger = false;
				}
			}

			// The cycle idles for waitTime, then attacks for attackTime. With both at 10, the
			// lines switch on about 10 s after the cycle starts and begin winding down 10 s later.
			if (!isDamage && timer > waitTime)
			{

				isDamage = true;
				timer = 0;
				for (int i = 0; i < lines1.Length; i++)
				{
					lines1[i].SetActive(false);
				}

				for (int i = 0; i < lines2.Length; i++)
				{
					lines2[i].gameObject.SetActive(true);
					lines2[i].Init();
					lines2[i].type = SpriteAnimation.SpriteAnimationType.PINGPONG_LOOP;
					lines2[i].animationStart = true;
				}
			}
			else if(isDamage && timer > attackTime)
			{
				isDamage = false;
				timer = 0;
				for (int i = 0; i < lines2.Length; i++)
				{
					lines2[i].type = SpriteAnimation.SpriteAnimationType.PINGPONG_ONCE;
				}
			}
		}
		else if (type == PylonType.TYPE2)
		{
			timer += Time.deltaTime;
			for (int i = 0; i < lines2.Length; i++)
			{
				if (!isDamage && !lines2[i].animationStart)
				{
					lines1[i].SetActive(true);
					lines2[i].gameObject.SetActive(false);

					triggers[i].isTrigger = false;
				}
			}

			if (!isDamage && timer > waitTime)
			{

				isDamage = true;
				// TYPE2 starts the even-indexed lines first, and iswaitTime holds the odd ones
				// back until lines2[0] reaches sprite index 7.
				iswaitTime = true;
				timer = 0;
				for (int i = 0; i < lines1.Length; i += 2)
				{
					lines1[i].SetActive(false);
				}

				for (int i = 0; i < lines2.Length; i += 2)
				{
					lines2[i].gameObject.SetActive(true);
					lines2[i].Init();
					lines2[i].type = SpriteAnimation.SpriteAnimationType.PINGPONG_LOOP;
					lines2[i].animationStart = true;
				}
			}
			else if (isDamage && iswaitTime)
			{
				if (lines2[0].spriteIndex >= 7)
				{
					iswaitTime = false;
					for (int i = 1; i < lines1.Length; i += 2)
					{
						lines1[i].SetActive(false);
					}

					for (int i = 1; i < lines2.Length; i += 2)
					{
						lines2[i].gameObject.SetActive(true);
						lines2[i].Init();
						lines2[i].type = SpriteAnimation.SpriteAnimationType.PINGPONG_LOOP;
						lines2[i].animationStart = true;
					}
				}
			}
			else if (isDamage && timer > attackTime)
			{
				isDamage = false;
				timer = 0;
				for (int i = 0; i < lines2.Length; i++)
				{
					lines2[i].type = SpriteAnimation.SpriteAnimationType.PINGPONG_ONCE;
				}
			}
		}
	}

	public override void TimeStop(bool b)
	{
		isTimeStop = b;

		if (b)
		{
			for (int i = 0; i < lines2.Length; i++)
			{
				// Pausing saves each line's animationStart and then clears it. On resume the
				// values are restored only mid-attack; otherwise they stay false, and Update
				// resets those lines to idle.
				aniStartValues[i] = lines2[i].animationStart;
				lines2[i].animationStart = false;
			}
		}
		else
		{
			if (isDamage)
			{
				for (int i = 0; i < lines2.Length; i++)
				{
					lines2[i].animationStart = aniStartValues[i];
				}
			}
		}

	}
}
