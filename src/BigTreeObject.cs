/*
 * Plays a particle effect when the player balloon enters, unless the balloon is dead or time is
 * stopped. A time stop freezes both the Animator and the particle system by setting their speeds
 * to 0, and resuming sets them back to 1.
 */
using UnityEngine;

public class BigTreeObject : ObjectController
{

    [SerializeField]
    private ParticleSystem particle;

    private Animator _ani;

	public override void Init()
    {
        objectName = "BigTree";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        // _ani is assigned only here, so TimeStop depends on Init having run first.
        _ani = GetComponent<Animator>();
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            _ani.speed = 0f;
            particle.playbackSpeed = 0f;
        }
        else
        {
            _ani.speed = 1f;
            particle.playbackSpeed = 1f;
        }
    }

	void OnTriggerEnter2D(Collider2D col)
	{
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
        {
            return;
        }
		if (col.tag.Equals ("balloon") && !isTimeStop) {
			particle.Play ();
		}
	}
}
