/*
 * A drum that reacts when the balloon touches it and then keeps leaking oil. Update detects the
 * touch, orients the drum, plays its animation, shows the oil floor and starts CreateOil.
 * CreateOil reuses a pool of ten oil objects built in Init. TimeStop pauses both the animation and
 * the oil loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DrumObject : ObjectController {

	public BoxCollider2D drumCollider;

	public GameObject oilFloor;
	public GameObject oilLeakBody;
	public GameObject oilLeak;
	public GameObject spawnerObject;
	public GameObject oil;

	private BalloonController balloon;
	private Animation ani;
	private int listIndex;
	private bool isslip;
    private List<GameObject> objectList = new List<GameObject>();

	private bool isDrop = true;

	void Update() {
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
        {
            return;
        }
        if (!isslip && !isTimeStop) {
			if (drumCollider.IsTouching (balloon.collider)) {

				Vector3 pos = balloon.transform.position;

				// When the balloon is to the left, the drum is turned 180 degrees about y;
				// otherwise it keeps its rotation.
				if (pos.x - transform.position.x < 0) {
					transform.localEulerAngles = new Vector3 (0, 180, 0);
				}

				ani.Play ();
				oilFloor.SetActive (true);
				isslip = true;

				isDrop = true;

				StartCoroutine ("CreateOil");
			}
		}

		if (isslip) {
			// Each frame the leak effect is moved onto the animated body so it follows it.
			oilLeak.transform.position = oilLeakBody.transform.position;
		}
	}

	public override void Init() {
		objectName = "Drum";
		isDamage = false;
		isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();

		balloon = gamecore.balloon;

		for (int i = 0; i < 10; i++) {
			GameObject obj = Instantiate (oil) as GameObject;
			obj.transform.parent = GameObject.FindGameObjectWithTag ("Effects").transform;
			obj.SetActive (false);
			obj.GetComponent<OilObject>().Init();
			objectList.Add (obj);
		}

		// isDrop starts false, so a CreateOil restarted by a time-stop resume before any touch
		// ends after its 2-second wait without spawning.
		isDrop = false;
		ani = GetComponent<Animation> ();
		ani.Stop ();
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			ani.enabled = false;
			// Resuming restarts CreateOil from the top, including its 2-second wait.
			StopCoroutine ("CreateOil");
		} else {
			ani.enabled = true;
			StartCoroutine("CreateOil");
		}
	}

	IEnumerator CreateOil() {

		yield return new WaitForSeconds (2);
		while (isDrop) {
			yield return new WaitForSeconds (1);
            if (!isTimeStop)
            {
                // A still-alive oil is skipped after one frame, but the index still advances, so
                // that slot waits for the next lap.
                if (objectList[listIndex] != null)
                {
                    OilObject obj = objectList[listIndex].GetComponent<OilObject>();
                    if (!obj.alive)
                    {
                        obj.transform.position = spawnerObject.transform.position;
                        obj.Play();
                    }
                    else
                    {
                        yield return null;
                    }
                }

                listIndex++;
                if (listIndex >= objectList.Count)
                {
                    listIndex = 0;
                }
            }
		}

	}

}
