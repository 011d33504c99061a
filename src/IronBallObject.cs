/*
 * Runs a swinging iron ball on a chain. Each frame it compares the ball's z angle with the last
 * recorded one to track the swing phase. Depending on the phase, it turns the area effector off or
 * aims it to push the ball further. Time stop saves the ball's velocity and makes the ball and
 * every chain link kinematic. Resume restores them.
 */
using UnityEngine;

public class IronBallObject : ObjectController {

	enum MoveType { MOVE_RIGHT, MOVE_FALL, MOVE_LEFT };

	[SerializeField]
	private AreaEffector2D areaeffect;
	[SerializeField]
	private HingeJoint2D[] chain;
	[SerializeField]
	private GameObject ball;
	[SerializeField]
	private GameObject ceiling;

	private Vector2 vel;

	MoveType type;

	/// <summary>
	/// Set below any real angle so the first frame always counts as rising.
	/// </summary>
	float prevAngleZ = -999;

	public override void Init() {
		objectName = "IronBall";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();

		type = MoveType.MOVE_RIGHT;
	}

	void Update() {
		float prevZ = prevAngleZ;
		// Maps angles above 180 into the negative range; for example, 350 becomes −10.
		if (prevZ > 180)
			prevZ -= 360;
		float curZ = ball.transform.localEulerAngles.z;
		if (curZ > 180)
			curZ -= 360;
		if (type == MoveType.MOVE_RIGHT) {
			// While the angle rises, the last angle keeps updating. The first drop means the peak
			// has passed.
			if (prevZ <= curZ) {
				prevAngleZ = ball.transform.localEulerAngles.z;
			} else {
				type = MoveType.MOVE_FALL;
				areaeffect.gameObject.SetActive (false);
			}
		} else if (type == MoveType.MOVE_FALL) {
			// In the fall phase the recorded angle stays at the last peak. A side is picked once
			// the angle crosses zero while moving the matching way.
			if (prevZ > curZ && curZ < 0) {
				type = MoveType.MOVE_LEFT;
				areaeffect.gameObject.SetActive (true);
				// −170 pushes the ball roughly leftward, matching the MOVE_LEFT phase, while 10
				// pushes it roughly rightward.
				areaeffect.forceAngle = -170;
			} else if (prevZ < curZ && curZ > 0) {
				type = MoveType.MOVE_RIGHT;
				areaeffect.gameObject.SetActive (true);
				areaeffect.forceAngle = 10;
			}
		} else if (type == MoveType.MOVE_LEFT) {
			if (prevZ >= curZ) {
				prevAngleZ = ball.transform.localEulerAngles.z;
			} else {
				type = MoveType.MOVE_FALL;
				areaeffect.gameObject.SetActive (false);
			}
		}	
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			vel = ball.GetComponent<Rigidbody2D>().velocity;
			// Zeroes the velocity before going kinematic, so the ball holds still during the stop.
			ball.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			ball.GetComponent<Rigidbody2D>().isKinematic = true;
			for (int i = 0; i < chain.Length; ++i) {
				// Null entries in chain are skipped.
				if (chain [i] != null)
					chain [i].GetComponent<Rigidbody2D> ().isKinematic = true;
			}
		} else {
			ball.GetComponent<Rigidbody2D>().velocity = vel;
			ball.GetComponent<Rigidbody2D>().isKinematic = false;
			for (int i = 0; i < chain.Length; ++i) {
				if (chain [i] != null)
					chain [i].GetComponent<Rigidbody2D> ().isKinematic = false;
			}
		}
	}
}
