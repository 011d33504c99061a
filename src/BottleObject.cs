/*
 * Intact bottle that damages the player balloon on contact. On its first collision with anything
 * not tagged Box, it breaks: the hidden bottom and top pieces are reparented to the bottle's
 * parent, shown, and pushed with 20% of the bottle's velocity. The bottle body then turns
 * kinematic and hides its collider and sprite. TimeStop saves velocities and makes the bodies
 * kinematic, and resuming restores them: the pieces after a break, the bottle before one.
 */
using UnityEngine;

public class BottleObject : ObjectController {

	public GameObject bottom;
	public GameObject top;
	private bool isCrash;

	private Vector2 bottomValue;
	private Vector2 topValue;

	private Vector2 value;

	public override void Init()
    {
        objectName = "Bottle";
        isDamage = true;
		isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		isCrash = false;
		bottom.SetActive (false);
		top.SetActive (false);
		// The pieces' DamageObject is initialized while they are still inactive, so they are ready
		// when shown on break.
		bottom.GetComponent<DamageObject> ().Init ();
		top.GetComponent<DamageObject> ().Init ();
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		// The damage check runs before the break, so one balloon hit can both damage the balloon
		// and break the bottle.
		if (col.gameObject.tag.Equals ("balloon") && !isTimeStop) {
			gamecore.DamageEvent (transform.position);
		}

		if (!isCrash && !col.gameObject.tag.Equals("Box")) {
			isCrash = true;
			// Reparenting moves the pieces out of the bottle's transform, so they move on their
			// own after it is hidden.
			bottom.transform.parent = transform.parent;
			top.transform.parent = transform.parent;
			bottom.SetActive(true);
			top.SetActive(true);
			// For example, a bottle velocity of (5, 0) gives each piece an impulse of (1, 0).
			bottom.GetComponent<Rigidbody2D> ().AddForce (GetComponent<Rigidbody2D> ().velocity * 0.2f, ForceMode2D.Impulse);
			top.GetComponent<Rigidbody2D> ().AddForce (GetComponent<Rigidbody2D> ().velocity * 0.2f, ForceMode2D.Impulse);

			GetComponent<Rigidbody2D> ().isKinematic = true;
			GetComponent<PolygonCollider2D> ().enabled = false;
			GetComponent<SpriteRenderer> ().enabled = false;
		}
	}

    public override void TimeStop(bool b)
    {
		isTimeStop = b;
		if (b) {
			// isCrash chooses which bodies are frozen: the two pieces once broken, otherwise the
			// bottle itself.
			if (isCrash) {
				bottomValue = bottom.GetComponent<Rigidbody2D> ().velocity;
				topValue = top.GetComponent<Rigidbody2D> ().velocity;
				bottom.GetComponent<Rigidbody2D> ().isKinematic = true;
				top.GetComponent<Rigidbody2D> ().isKinematic = true;
			} else {
				GetComponent<Rigidbody2D> ().isKinematic = true;
				value = GetComponent<Rigidbody2D> ().velocity;
			}
		} else {
			if (isCrash) {
				bottom.GetComponent<Rigidbody2D> ().isKinematic = false;
				top.GetComponent<Rigidbody2D> ().isKinematic = false;
				// Each saved velocity is reapplied after isKinematic is cleared, so every piece
				// resumes the motion it had.
				bottom.GetComponent<Rigidbody2D> ().velocity = bottomValue;
				top.GetComponent<Rigidbody2D> ().velocity = topValue;

			} else {
				GetComponent<Rigidbody2D> ().isKinematic = false;
				GetComponent<Rigidbody2D> ().velocity = value;
			}
		}
    }
}
