/*
 * Bee that stays idle until StartFly. It then chases the player balloon for maxTime seconds, flies
 * back to where it started, and resumes the idle clip. Hitting the balloon deals damage, recalls
 * the whole hive through house, and ends its own chase. If the balloon clears or dies, the bee is
 * also forced home. The y rotation is set to 180 while moving right and 0 otherwise, which flips
 * the sprite.
 */
using UnityEngine;

public class BeeObject : ObjectController {

	public Animation ani;
	public AnimationClip idle;
	public AnimationClip fly;

	private BeeHouseObject house;

	public float speed = 5f;
	public float maxTime = 5f;

	private Vector3 startpos;
	private bool isFly;
	private float timer;

	void Update()
	{
		if (isFly && !isTimeStop) {

            // Pushing timer past maxTime forces the return branch below.
            if (gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR || gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
            {
                timer = maxTime + 1f;
            }

			if (timer >= maxTime) {
				Vector3 r = startpos - transform.position;
				r = r.normalized * speed * Time.deltaTime;
				transform.position += r;

				if (r.x > 0f)
					transform.localEulerAngles = new Vector3(0, 180, 0);
				else
					transform.localEulerAngles = new Vector3(0, 0, 0);
				
				// The bee snaps to startpos within 0.2 units. At speed 5 and about 60 fps, a step
				// is roughly 0.083, so it cannot skip past that radius.
				if (Vector3.Distance(startpos, transform.position) < 0.2f) {
					transform.position = startpos;
					isFly = false;
					ani.clip = ani.GetClip ("idle");
					ani.Play();
				}
			} else {
				timer += Time.deltaTime;
				Vector3 r = (gamecore.balloon.transform.position - transform.position).normalized * speed * Time.deltaTime;
				if (r.x > 0f)
					transform.localEulerAngles = new Vector3(0, 180, 0);
				else
					transform.localEulerAngles = new Vector3(0, 0, 0);

				transform.position += r;
			}
		}
	}


	public override void Init()
    {
        objectName = "Bee";
        isDamage = true;
		isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		// Clips are registered under the names idle and fly, which Update and StartFly look up
		// with GetClip.
		ani.AddClip (idle, "idle");
		ani.AddClip (fly, "fly");
		ani.clip = ani.GetClip ("idle");
		ani.Play ();
	}


    public override void TimeStop(bool b)
    {
		isTimeStop = b;
		if (b) {
			ani.enabled = false;
		} else {
			ani.enabled = true;
		}
    }

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag.Equals ("balloon")) 
		{
			gamecore.DamageEvent (transform.position);
			// house is set only by BeeHouseObject.Init through SetHouse, so that Init must have
			// run before a sting.
			house.ComebackBee ();
			timer = maxTime;
		}
	}

	public void StartFly()
	{
		// Ignored while already flying or while time is stopped, so startpos is not overwritten
		// mid-flight.
		if (!isFly && !isTimeStop) {
			isFly = true;
			timer = 0f;
			startpos = transform.position;
			ani.clip = ani.GetClip ("fly");
			ani.Play();
		}
	}

	public void SetHouse(BeeHouseObject h)
	{
		house = h;
	}

	public void ComeBackHome()
	{
		timer = maxTime;
	}
}
