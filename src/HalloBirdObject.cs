/*
 * Implements a bird hazard that idles at its start point, chases the balloon once it enters the
 * trigger, and flies back afterward. The chase ends after maxTime seconds, on contact (which sends
 * a damage event), or when the balloon dies or clears. Init can run again: it returns the bird to
 * its recorded start point and adds animation clips only the first time. TimeStop freezes movement
 * and animation.
 */
using UnityEngine;

public class HalloBirdObject : ObjectController
{

	HalloGameController hcore;
	Vector3 angleVec;

	private bool isFly;
	private float timer;
	public float speed = 4;
	public float maxTime = 3f;
	private Animation ani;
	public AnimationClip[] idle;
	public AnimationClip fly;
	Vector3 startpos = Vector3.zero;
	private float aniTime = 5f;
	bool isInit = false;

	// Use this for initialization
	public override void Init ()
	{
		objectName = "Bird";
		isDamage = true;
		isTimeStop = false;
		hcore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<HalloGameController> ();
		angleVec = transform.eulerAngles;
		timer = 0;
		// The first idle swap waits 2 to 8 seconds, and later swaps wait 2 to 5 seconds.
		aniTime = Random.Range(2f,8f);
		isFly = false;

        // A zero startpos is treated as not yet recorded. Later Init calls move the bird back to
        // the recorded position.
        if (startpos == Vector3.zero) {
            startpos = transform.localPosition;
        }
        else
        {
            transform.localPosition = startpos;
        }
        ani = GetComponent<Animation>();
        if (ani != null) {
            // Clips are added only on the first Init, so repeated calls do not register them
            // again. Playing idle0 needs at least one idle clip.
            if (isInit == false)
            {
                for (int i = 0; i < idle.Length; i++)
                    ani.AddClip(idle[i], string.Format("idle{0}", i));
                ani.AddClip(fly, "fly");
            }
            ani.clip = ani.GetClip("idle0");
            ani.Play();
        }

        isInit = true;
	}

	// Update is called once per frame
	void Update ()
	{


		if (isTimeStop || isInit == false)
			return;

        if (isFly) {

            // A dead or cleared balloon forces the return flight.
            if (hcore.balloon._state ==BalloonController.BalloonState.STATE_CLEAR ||
                hcore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
                timer = maxTime + 1;

            if (timer >= maxTime)
            {
                Vector3 dir = (startpos - transform.localPosition);
                Vector3 pos = dir.normalized * speed * Time.deltaTime;
                transform.position = transform.position + pos;
                // The bird faces right, with y at 180 degrees, when its step has positive x, and
                // left otherwise.
                if (pos.x > 0)
                    transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                else
                    transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                // Within 0.2 units of home it snaps into place, restores its rotation and goes
                // back to idle.
                if (Vector3.Distance(startpos, transform.localPosition) < 0.2f) {
                    transform.localPosition = startpos;
                    transform.eulerAngles = angleVec;
                    isFly = false;
                    ani.clip = ani.GetClip("idle0");
                    ani.Play();
                }
            }
            else
            {

                timer += Time.deltaTime;
                // Each frame the bird moves speed times deltaTime toward the balloon's current
                // position.
                Vector3 pos = (hcore.balloon.transform.position - transform.position).normalized * speed * Time.deltaTime;
                if (pos.x > 0)
                    transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                else
                    transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                transform.position = transform.position + pos;
                if (hcore.balloon._state == BalloonController.BalloonState.STATE_DEATH ||
                    hcore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
                    timer = maxTime;
            }
        }
        else
        {
            // Idle clips only vary when there are more than one. The integer Random.Range excludes
            // its maximum, so 3 clips give idle0 to idle2.
            if (idle.Length > 1)
            {
                timer += Time.deltaTime;
                if (timer > aniTime)
                {
                    aniTime = Random.Range(2f, 5f);
                    timer = 0f;
                    ani.Play(string.Format("idle{0}", Random.Range(0, idle.Length)));
                }
            }
        }
	}

	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.tag.Equals ("balloon")) {
			hcore.DamageEvent (transform.position);
			// Setting the timer to maxTime makes the next Update start the return flight.
			timer = maxTime;
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if(hcore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
			return;
		// The chase starts only from idle and only when time is not stopped.
		if (col.tag.Equals ("balloon") && isFly == false && isTimeStop == false) {
			isFly = true;
			timer = 0;
			ani.clip = ani.GetClip("fly");
			ani.Play();
		}
	}

	public override
	void TimeStop (bool b)
	{
		
		isTimeStop = b;
		if (b)
			ani.enabled = false;
		else
			ani.enabled = true;
	}
}
