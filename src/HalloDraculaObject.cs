/*
 * A coffin trap. The first balloon trigger after Init opens the coffin and plays the Dracula rise,
 * then releases bats that fan outward with a sideways wobble for five seconds before being hidden
 * and reset. Init poses both animations at their first frame and builds the bat directions once.
 * TimeStop freezes bat time and movement and pauses particles.
 */
using System.Collections;
using UnityEngine;

public class HalloDraculaObject : ObjectController {

	HalloGameController hcore;
    [SerializeField] Transform[] bats;
    private Vector3[] batMoveVecs;
    [SerializeField] Animation coffinAni;
    [SerializeField] Animation draculaAni;
    [SerializeField] AnimationClip[] clips;

    bool isinit;

	public override void Init(){
		objectName = "Dracula";
		isDamage = false;
		isTimeStop = false;

        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();

        // Clips are registered only on the first Init; later Inits only reset the pose.
        if (!isinit)
        {
            draculaAni.AddClip(clips[0], "start");
            draculaAni.AddClip(clips[1], "idle");
            coffinAni.AddClip(clips[2], "idle");
        }

        isinit = true;

        // Playing, stopping, then enabling the state with speed 0 at time 0 holds the clip on its
        // first frame without advancing.
        coffinAni.Play("idle");
        coffinAni.Stop();
        coffinAni["idle"].speed = 0;
        coffinAni["idle"].enabled = true;
        coffinAni["idle"].time = 0;

        draculaAni.Play("start");
        draculaAni.Stop();
        draculaAni["start"].speed = 0;
        draculaAni["start"].enabled = true;
        draculaAni["start"].time = 0;

        for (int j = 0; j < bats.Length; j++)
        {
            // Each bat carries a HalloDamageObject, so its contact effects come from that
            // component once activated.
            bats[j].GetComponent<HalloDamageObject>().Init();
            bats[j].gameObject.SetActive(false);
            bats[j].localPosition = Vector3.zero;
        }

        if (batMoveVecs == null)
        {
            batMoveVecs = new Vector3[bats.Length];
            for (int i = 0; i < bats.Length; i++)
            {
                // Spreads directions over 180 degrees from right through up to left, using integer
                // division. For example, 5 bats give steps of 45 (0, 45, 90, 135, 180), while 8
                // bats give 180 / 7 = 25, so the last bat points at 175.
                Vector3 vec = Quaternion.AngleAxis(180 / (bats.Length - 1) * i, Vector3.forward) * Vector3.right;
                batMoveVecs[i] = vec;
            }
        }
	}
    
    void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.tag.Equals("balloon")) {
            hcore.DamageEvent(transform.position);
        }
    }

	void OnTriggerEnter2D(Collider2D col) {
        // No trap starts once the balloon has died or cleared.
        if (hcore.balloon._state == BalloonController.BalloonState.STATE_DEATH ||
            hcore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            return;

		// isDamage acts as a once-only latch, and Init clears it again.
		if (col.gameObject.tag.Equals("balloon") && !isTimeStop && !isDamage) {
			isDamage = true;
			StartCoroutine ("StartDamage");
		}
	}

	IEnumerator StartDamage() {
		coffinAni["idle"].speed = 1;
		coffinAni.Play ();

		// These waits do not check isTimeStop.
		yield return new WaitForSeconds (0.5f);

		draculaAni ["start"].speed = 1;
		draculaAni.Play ("start");

		yield return new WaitForSeconds (1f);

		draculaAni.Play ("idle");
        
		bool isCheck = true;
		float time = 0;


        for (int j = 0; j < bats.Length; j++)
        {
            bats[j].gameObject.SetActive(true);
        }

        while(isCheck) {

			if (!isTimeStop) {
				time += Time.deltaTime;
			}

            for (int i = 0; i < bats.Length && !isTimeStop; i ++)
            {
                // Each frame moves a bat 3 units per second along its direction. It also adds an
                // offset of up to 0.3 along the perpendicular, oscillating as the sine of 90 times
                // the elapsed seconds.
                bats[i].localPosition += (batMoveVecs[i] * Time.deltaTime * 3) + (Vector3.Cross(batMoveVecs[i], Vector3.forward) * Mathf.Sin(90 * time) * 0.3f);
            }

			if(time > 5f) {
				isCheck = false;
				time = 0;
              
                for (int j = 0; j < bats.Length; j++)
                {
                    bats[j].gameObject.SetActive(false);
                    bats[j].localPosition = Vector3.zero;
                }
			}

			yield return new WaitForEndOfFrame ();
		}
	}

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (isTimeStop) {
            if (GetComponentInChildren<ParticleSystem>() != null)
            {
                GetComponentInChildren<ParticleSystem>().playbackSpeed = 0;
            }
        } else {
            if (GetComponentInChildren<ParticleSystem>() != null)
            {
                GetComponentInChildren<ParticleSystem>().playbackSpeed = 1;
            }
        }
    }

}
