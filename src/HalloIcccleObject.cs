/*
 * A falling hazard that hangs kinematic until StartDrop hands it to physics; it returns to its
 * start pose five seconds later. It damages the balloon on both trigger and collision contact.
 * Leaving the ForceArea makes its collider solid so that it can land, and hitting a Tile makes it
 * a trigger again and freezes it three frames later. TimeStop freezes the body and remembers
 * whether it was kinematic.
 */
using UnityEngine;
using System.Collections;

public class HalloIcccleObject : ObjectController {

	HalloGameController hcore;
	Vector3 StartPos;

	bool iskinematic;
	bool isDropping;

	public override void Init()
	{
		objectName = "Icccle";
		isDamage = false;
		isTimeStop = false;
		hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();
		// StartPos is read from the current pose, so Init must run while the object is in its
		// hanging position.
		StartPos = transform.localPosition;
		transform.localPosition = StartPos;
		transform.localEulerAngles = Vector3.zero;
		GetComponent<Rigidbody2D>().isKinematic = true;
		StopAllCoroutines();
		isDropping = false;
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag.Equals("ForceArea"))
		{
			isDamage = true;
			GetComponent<PolygonCollider2D>().isTrigger = false;//何せ地面に当たるし、スイッチの上にかぶるし
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag.Equals("balloon"))
		{
			hcore.DamageEvent(transform.position);
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag.Equals("balloon"))
		{
			hcore.DamageEvent(transform.position);
		}

		if (col.gameObject.layer == LayerMask.NameToLayer("Tile") && isDamage)
		{
			//TileとぶつかったらTrigger取れね
			//下向けたらスイッチの上にかぶるから
			GetComponent<PolygonCollider2D>().isTrigger = true;
			StartCoroutine("StickTile");
		}
	}

	public override void TimeStop(bool b)
	{
		isTimeStop = b;
		if (b)
		{
			iskinematic = GetComponent<Rigidbody2D>().isKinematic;
			GetComponent<Rigidbody2D>().isKinematic = true;
			// This cancels a pending Reset. On resume, Reset restarts with the full five seconds,
			// not just the time that was left.
			StopAllCoroutines();
		}
		else
		{
			GetComponent<Rigidbody2D>().isKinematic = iskinematic;
			if (isDropping)
			{
				StartCoroutine("Reset");
			}
		}
	}

	public void StartDrop()
	{
		GetComponent<Rigidbody2D>().isKinematic = false;
		isDropping = true;
		StartCoroutine("Reset");
	}

	IEnumerator StickTile()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		GetComponent<Rigidbody2D>().isKinematic = true;
	}

	IEnumerator Reset()
	{
		yield return new WaitForSeconds(5);
		GetComponent<Rigidbody2D>().isKinematic = true;
		GetComponent<PolygonCollider2D>().isTrigger = true;
		transform.localPosition = StartPos;
		transform.localEulerAngles = Vector3.zero;
		isDropping = false;
	}
}
