/*
 * Runs a snowman whose head and optional hat stay kinematic until a TriggerCheck on the head
 * reports contact. From then on both are dynamic and fall under physics. Time stop freezes them,
 * saving their velocities only after contact. Resume puts the velocities back, and unfrozen bodies
 * are left kinematic if contact never happened.
 */
using UnityEngine;

public class IcemanObject : ObjectController {

	public GameObject headObject;
	public GameObject hatObject;

	bool isCollision;

	Vector2 headVel;
	Vector2 hatVel;

	void Update() {
		// Once the balloon has died, new contact is ignored.
		if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
			return;
		if (!isTimeStop) {
			if (headObject.GetComponent<TriggerCheck> ().isTrigger) {
				isCollision = true;
				headObject.GetComponent<Rigidbody2D> ().isKinematic = false;
				// The hat is optional, and every access to it is guarded by a null check.
				if (hatObject != null)
					hatObject.GetComponent<Rigidbody2D> ().isKinematic = false;
			}
		}
	}

	public override void Init() {
		objectName = "Iceman";
		isDamage = true;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		isCollision = false;
		// Starts both bodies kinematic, so they hang in place until contact.
		headObject.GetComponent<Rigidbody2D> ().isKinematic = true;
		if (hatObject != null)
			hatObject.GetComponent<Rigidbody2D> ().isKinematic = true;
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			// Before contact the bodies are kinematic and still, so there are no velocities to
			// save.
			if (isCollision) {
				headVel = headObject.GetComponent<Rigidbody2D> ().velocity;
				if (hatObject != null)
					hatVel = hatObject.GetComponent<Rigidbody2D> ().velocity;
			}
			headObject.GetComponent<Rigidbody2D> ().isKinematic = true;
			if (hatObject != null)
				hatObject.GetComponent<Rigidbody2D> ().isKinematic = true;
		} else {
			// Without contact, resuming keeps the bodies kinematic so they do not fall early.
			if (isCollision) {
				headObject.GetComponent<Rigidbody2D> ().isKinematic = false;
				if (hatObject != null)
					hatObject.GetComponent<Rigidbody2D> ().isKinematic = false;
				headObject.GetComponent<Rigidbody2D> ().velocity = headVel;
				if (hatObject != null)
					hatObject.GetComponent<Rigidbody2D> ().velocity = hatVel;
			}
		}
	}
}
