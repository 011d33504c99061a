/*
 * Sets an AreaEffector2D push direction from type and releases the rocks and bushes to physics
 * once the balloon enters the area. It kills the balloon when a released rock touches it while
 * moving toward it. Start runs Init, which caches the balloon that Update and OnTriggerStay2D
 * read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RockArea : ObjectController
{
	public enum MoveType
	{
		RIGHT = 0,
		LEFT = 1,
		UP = 2,
		DOWN = 3
	}

	public MoveType type;

	public RockObject[] rock;
	public BushObject[] bush;
	BalloonController balloon;

	AreaEffector2D effArea;

	public bool isStart;
	public bool isDeath = true;

	void Start()
	{
		Init();
	}

	void Update()
	{
		if (!isDeath || balloon._state.Equals(BalloonController.BalloonState.STATE_CLEAR) || balloon._state.Equals(BalloonController.BalloonState.STATE_DEATH))
		{
			return;
		}

		for (int i = 0; i < rock.Length; i++)
		{
			if (rock[i].rockTrigger.isTrigger && balloon.tileCheck.isTrigger && !rock[i].isStop)
			{
				// The dot product of the rock's direction of travel and the direction to the
				// balloon is positive when the rock is heading at it. A rock moving right (1,0)
				// with the balloon to its right gives 1 and kills; with the balloon to its left it
				// gives -1 and does not kill, unless isAllDeath is set.
				float f = Vector3.Dot(rock[i].body.velocity.normalized, (balloon.transform.position - rock[i].transform.position).normalized);
				if (f > 0f || rock[i].isAllDeath)
				{
					gamecore.DeathEvent(Vector3.zero);
					isStart = false;
				}
			}
		}
	}

	void OnTriggerStay2D(Collider2D col)
	{
		if (balloon._state.Equals(BalloonController.BalloonState.STATE_DEATH) || balloon._state.Equals(BalloonController.BalloonState.STATE_CLEAR))
		{
			return;
		}

		if (col.tag.Equals("balloon"))
		{
			if (!isStart)
			{
				isStart = true;
				StartCoroutine("MoveRock");
			}
		}
	}

	IEnumerator MoveRock()
	{
		// The release waits until time stop ends.
		while (isTimeStop)
		{
			yield return new WaitForEndOfFrame();
		}

		for (int i = 0; i < rock.Length; i++)
		{
			rock[i].body.isKinematic = false;
		}

		for (int i = 0; i < bush.Length; i++)
		{
			bush[i].body.isKinematic = false;
		}
	}

	public override void Init()
	{
		objectName = "RockArea";
		isDamage = true;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		balloon = gamecore.balloon;
		effArea = GetComponent<AreaEffector2D>();

		if (type == MoveType.RIGHT)
		{
			effArea.forceAngle = 0;
		}
		else if (type == MoveType.LEFT) 
		{
			effArea.forceAngle = 180;
		}
		else if (type == MoveType.DOWN) 
		{
			effArea.forceAngle = 270;
		}
		else
		{
			effArea.forceAngle = 90;
		}

	}

	public override void TimeStop(bool b)
	{
		isTimeStop = b;

	}
}
