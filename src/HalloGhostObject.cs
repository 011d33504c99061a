/*
 * A hidden ghost hazard that reveals itself once, when the balloon enters its trigger: the ghost
 * is shown and faded in, and its particles start. Init hides everything and must run first,
 * because the trigger reads the game controller that Init looks up. TimeStop pauses the ghost's
 * tweens and its particle playback.
 */
using UnityEngine;

public class HalloGhostObject : ObjectController {

	HalloGameController hcore;
	[SerializeField] GameObject ptc;
	[SerializeField] GameObject ghost;

	bool isOpen;

	public override void Init()
	{
		objectName = "Ghost";
		isDamage = true;
		isTimeStop = false;
		hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();
		ghost.SetActive(false);
		ghost.GetComponent<HalloDamageObject>().Init();
		ghost.GetComponent<TweenAlpha>().enabled = false;
		ptc.GetComponent<ParticleSystem>().time = 0;
		ptc.SetActive(false);
		isOpen = false;
	}

	public override void TimeStop(bool b)
	{
		isTimeStop = b;
		if (b)
		{
			ghost.GetComponent<TweenPosition>().enabled = false;
			ghost.GetComponent<TweenScale>().enabled = false;
			ptc.GetComponent<ParticleSystem>().playbackSpeed = 0;
		}
		else
		{
			ghost.GetComponent<TweenPosition>().enabled = true;
			ghost.GetComponent<TweenScale>().enabled = true;
			ptc.GetComponent<ParticleSystem>().playbackSpeed = 1;
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// A dead or cleared balloon never triggers the reveal, and isOpen limits it to one reveal
		// until Init runs again.
		if (hcore.balloon._state == BalloonController.BalloonState.STATE_DEATH || hcore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
		{
			return;
		}

		if (col.gameObject.tag.Equals("balloon") && !isTimeStop && !isOpen)
		{
			isOpen = true;
			ghost.SetActive(true);
			ghost.GetComponent<TweenAlpha>().PlayForward();
			ptc.SetActive(true);
		}
	}
}
