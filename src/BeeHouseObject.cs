/*
 * Hive that links each of its bees back to itself in Init. When the player balloon enters and the
 * balloon is not dead and time is not stopped, it tells every bee to StartFly. ComebackBee, which
 * a bee calls after stinging, sends them all home.
 */
using UnityEngine;

public class BeeHouseObject : ObjectController {

	public BeeObject[] bees;

	void OnTriggerEnter2D(Collider2D col)
	{
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
        {
            return;
        }

		if (col.tag.Equals ("balloon") && !isTimeStop) {
			for (int i = 0; i < bees.Length; i++) {
				bees [i].StartFly ();
			}		
		}
	}

    public override void Init()
    {
        objectName = "BeeHouse";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		for (int i = 0; i < bees.Length; i++) {
			bees [i].SetHouse (this);
		}
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
    }

	public void ComebackBee()
	{
		for (int i = 0; i < bees.Length; i++) {
			bees [i].ComeBackHome ();
		}
	}
}
