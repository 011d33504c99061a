/*
 * Bird that starts flying when the player balloon enters its trigger. It chases the balloon for
 * maxTime seconds, then returns to its start position, restores the rotation it had at Init, and
 * plays idle0. While perched, if more than one idle clip exists, it switches to a random idle clip
 * at random 2 to 8 second intervals. A collision with the balloon deals damage and ends the chase.
 * Clips are registered in Init as idle0 through idleN plus fly.
 */
using UnityEngine;

public class BirdObject : ObjectController {


	private Animation ani;
	public AnimationClip[] idle;
	public AnimationClip fly;

	public float speed = 4f;
	public float maxTime = 5f;

	private Vector3 startpos;
	private Vector3 angleVec;
	private bool isFly;
	private float timer;

	private float aniTime = 5f;

	void Update()
	{
		if (isTimeStop)
			return;
		if (isFly) {
			if (gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR || gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
			{
				// Pushing timer past maxTime forces the return branch.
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

				if (Vector3.Distance(startpos, transform.position) < 0.2f) {
					transform.position = startpos;
					// The facing flip overwrote the rotation, so the angle saved in Init is put
					// back on landing.
					transform.eulerAngles = angleVec;
					isFly = false;
					ani.clip = ani.GetClip ("idle0");
					ani.Play ();
				}
			} else {
				timer += Time.deltaTime;
				Vector3 r = (gamecore.balloon.transform.position - transform.position).normalized * speed * Time.deltaTime;

				if (r.x > 0f)
					transform.localEulerAngles = new Vector3(0, 180, 0);
				else
					transform.localEulerAngles = new Vector3(0, 0, 0);

				transform.position += r;

                if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
                {
                    timer = maxTime;
                }
			}
		}
		else
		{
            // When not flying, timer is reused for the idle interval. Right after a return it
            // still holds its chase value, at least maxTime, so the first idle switch can come on
            // the next frame.
            if (idle.Length > 1)
            {
                timer += Time.deltaTime;
                if (timer > aniTime)
                {
                    aniTime = Random.Range(2f, 8f);
                    timer = 0f;
                    // Random.Range with ints excludes the upper bound, so with 3 clips the name is
                    // idle0, idle1 or idle2, matching the names registered in Init.
                    ani.Play(string.Format("idle{0}", Random.Range(0, idle.Length)));
                }
            }
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag.Equals ("balloon")) 
		{
			gamecore.DamageEvent (transform.position);
			// Setting timer to maxTime sends the bird home on the next Update.
			timer = maxTime;
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
        {
            return;
        }
		if (col.tag.Equals ("balloon") && !isFly && !isTimeStop) {
			isFly = true;
			// Resetting timer here starts the chase clock; startpos records where to return to.
			timer = 0f;
			startpos = transform.position;
			ani.clip = ani.GetClip ("fly");
			ani.Play();
		}
	}

    public override void Init()
    {
        objectName = "Bird";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		angleVec = transform.eulerAngles;
		timer = 0f;
		// The first idle interval is randomized so birds placed together do not switch clips in
		// step.
		aniTime = Random.Range (2f, 8f);
		ani = GetComponent<Animation> ();
		// Clips are registered only when an Animation component is present on this GameObject.
		if (ani != null) {
			for (int i = 0; i < idle.Length; i++) {
				ani.AddClip (idle [i], string.Format ("idle{0}", i));
			}
			ani.AddClip (fly, "fly");
			ani.clip = ani.GetClip ("idle0");
			ani.Play ();
		}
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
}
