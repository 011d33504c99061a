/*
 * Runs an icicle that hangs kinematic until StartDrop lets physics take it. It damages a balloon
 * it touches, either through its trigger or through a solid collision. After five seconds it is
 * pulled back to its start position. If it hits a Tile-layer collider, it becomes a trigger and
 * freezes in place a few frames later. Time stop saves and forces the kinematic state and cancels
 * pending coroutines. On resume, a drop that was in progress restarts its full five-second reset.
 */
using UnityEngine;
using System.Collections;

public class IcccleObject : ObjectController {

	bool iskinematic;
	bool isDropping;

	Vector3 StartPos = Vector3.zero;

	public override void Init() {
		objectName = "Icccle";
		isDamage = true;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		// The start position is only recorded once, so calling Init again after the icicle has
		// moved does not overwrite it.
		if (StartPos == Vector3.zero) {
			StartPos = transform.localPosition;
		}
	}

	void OnTriggerExit2D(Collider2D col) {
		if (col.tag.Equals ("ForceArea")) {
			// Leaving the ForceArea turns the collider solid, so it can collide with tiles and the
			// balloon.
			GetComponent<PolygonCollider2D> ().isTrigger = false;
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.tag.Equals ("balloon")) {
			gamecore.DamageEvent (transform.position);
		}
	}

	void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.tag.Equals ("balloon")) {
			gamecore.DamageEvent (transform.position);
		}
		if (col.gameObject.layer == LayerMask.NameToLayer ("Tile")) {
			// Turning the collider into a trigger lets it pass into the tile, and StickTile then
			// pins it there.
			GetComponent<PolygonCollider2D> ().isTrigger = true;
			StartCoroutine ("StickTile");
		}
	}
	 
	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			iskinematic = GetComponent<Rigidbody2D>().isKinematic;
			GetComponent<Rigidbody2D>().isKinematic = true;
			// This also cancels a pending Reset, which is why resuming restarts it while isDamage
			// is still dropping.
			StopAllCoroutines ();
		} else {
			GetComponent<Rigidbody2D>().isKinematic = iskinematic;
			// The restarted Reset waits the full 5 seconds again, not the time that was left.
			if (isDropping)
				StartCoroutine ("Reset");
		}
	}

	public void StartDrop() {
		GetComponent<Rigidbody2D>().isKinematic = false;
		isDropping = true;
		StartCoroutine ("Reset");
	}

	/// <summary>
	/// Waits three frames before freezing, so the icicle can settle slightly into the tile.
	/// </summary>
	IEnumerator StickTile() {
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		GetComponent<Rigidbody2D>().isKinematic = true;
	}

	IEnumerator Reset() {
		yield return new WaitForSeconds (5f);
		GetComponent<Rigidbody2D>().isKinematic = true;
		GetComponent<PolygonCollider2D> ().isTrigger = true;
		transform.localPosition = StartPos;
		transform.localEulerAngles = Vector3.zero;
		isDropping = false;
	}
}
