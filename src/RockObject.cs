/*
 * Controls a rock released by RockArea. Init caches the body and trigger that RockArea reads.
 * Update marks the rock stopped once it has left the force area and its velocity is zero, after
 * which RockArea no longer treats it as lethal. TimeStop freezes and restores the body.
 */
using UnityEngine;

public class RockObject : ObjectController
{
	bool isKinematic;

	[HideInInspector]
	public Rigidbody2D body;

	[HideInInspector]
	public TriggerCheck rockTrigger;

	bool isAreaOut;

	public bool isStop;

	public bool isAllDeath;

	Vector2 vel = Vector2.zero;

	void Update()
	{
		if (!body.isKinematic)
		{
			Vector2 v = body.velocity;
			if (v.x == 0 || v.x == 0)
			{
				if (body.velocity.y == 0 && isAreaOut)
				{
					if (!isStop)
					{
						isStop = true;
					}
				}
			}
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag.Equals("ForceArea"))
		{
			isAreaOut = true;
		}
	}

	public override void Init()
	{
		objectName = "Rock";
		isDamage = true;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		body = GetComponent<Rigidbody2D>();
		rockTrigger = GetComponent<TriggerCheck>();
	}

	public override void TimeStop(bool b)
	{
		isTimeStop = b;

		if (b)
		{
			// Saving the previous kinematic flag keeps a rock that was not yet released kinematic
			// after resume. The saved velocity lets it carry on as before.
			isKinematic = GetComponent<Rigidbody2D>().isKinematic;
			GetComponent<Rigidbody2D>().isKinematic = true;

			vel = GetComponent<Rigidbody2D>().velocity;
		}
		else
		{
			GetComponent<Rigidbody2D>().isKinematic = isKinematic;
			GetComponent<Rigidbody2D>().velocity = vel;
		}
	}
}
