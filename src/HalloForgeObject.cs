/*
 * A forge that starts its animation when the balloon stays in its trigger, then needs five seconds
 * of unstopped time before it can fire again. TimeStop pauses the animation and both particle
 * systems.
 */
using UnityEngine;

public class HalloForgeObject : ObjectController {

	HalloGameController hcore;
    public ParticleSystem dustptc;
    public ParticleSystem fireptc;
    Animation ani;

    float timer;

    bool isFire;

	public override void Init() {
		objectName = "Forge";
		isDamage = true;
		isTimeStop = false;

		hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();

        ani = GetComponent<Animation>();

        timer = 0;
    }

    private void Update()
    {
        if (isFire && !isTimeStop)
        {
            timer += Time.deltaTime;

            // Clearing isFire lets a balloon still inside retrigger on the next stay callback. A
            // balloon parked there, for example, refires about every five seconds.
            if (timer > 5f)
            {
                isFire = false;
                timer = 0;

            }
        }
    }

	void OnTriggerStay2D(Collider2D col) {
        if (hcore.balloon._state == BalloonController.BalloonState.STATE_DEATH || hcore.balloon._state == BalloonController.BalloonState.STATE_CLEAR || isTimeStop)
            return;

        if (col.tag.Equals("balloon") && !isFire)
        {
            // Re-enabling ensures the component plays even if it was left disabled.
            ani.enabled = true;
            ani.Play();
            isFire = true;
        }
    }

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
			if (ani != null) {
				ani.enabled = false;
			}

            dustptc.playbackSpeed = 0;
            fireptc.playbackSpeed = 0;


        } else {
			if(ani != null) {
				ani.enabled = true;
			}

            dustptc.playbackSpeed = 1;
            fireptc.playbackSpeed = 1;
        }
	}

}
