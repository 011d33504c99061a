/*
 * Forwards time stop and resume to every RandomTweenRotate in rtr.
 */
using UnityEngine;

public class IceBigTreeObject : ObjectController {

	[SerializeField]
	RandomTweenRotate[] rtr;

	public override void Init() {
		objectName = "IceBigTree";
		isDamage = false;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
		// An empty array simply does nothing.
		for (int i = 0; i < rtr.Length; ++i) {
			if (b) {
				rtr [i].StopRotation ();
			} else {
				rtr [i].PlayRotation ();
			}
		}
	}

}
