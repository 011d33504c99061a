/*
 * A fire hazard that damages the balloon on trigger contact, or kills it when isDeath is set. Its
 * animation is restarted whenever it stops. TimeStop halts the animation, tween, area effector and
 * all child particles, and resume restores the tween's earlier enabled state.
 */
using UnityEngine;

public class HalloFireObject : ObjectController {

	HalloGameController hcore;
    [SerializeField] bool isDeath;
    Animation _ani;

    [SerializeField] AreaEffector2D effectCollider;

	public override void Init() {
		objectName = "Fire";
		isDamage = true;
		isTimeStop = false;

		hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();

        // A child Animation takes precedence over one on this object.
        _ani = GetComponentInChildren<Animation>();
        if (_ani == null)
        {
            _ani = GetComponent<Animation>();
        }
    }

    bool isTsEnable;

    void Update()
    {
        // Replaying on every stop keeps the animation looping while time runs.
        if (_ani != null && !_ani.isPlaying && !isTimeStop)
        {
            _ani.Play();
        }
    }

	void OnTriggerEnter2D(Collider2D col) {
		if (col.tag.Equals("balloon")) {
            if (!isDeath)
            {
                if (hcore != null)
                {
                    hcore.DamageEvent(transform.position);
                }
                else if (GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>() != null)
                {
                    GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>().DamageEvent(transform.position);
                }
            }
            else
            {
                // Both arrow indicators are set before death is triggered.
                hcore.hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
                hcore.hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
                hcore.DeathEvent(Vector3.zero);
            }
        }
    }

	public override void TimeStop(bool b) {
		isTimeStop = b;
		if (b) {
            if (_ani != null)
            {
                _ani.Stop();
            }

            if (GetComponent<TweenScale>() != null)
            {
                // Remembers whether the tween was running, so resume does not start a tween that
                // was off.
                isTsEnable = GetComponent<TweenScale>().enabled;
                GetComponent<TweenScale>().enabled = false;
            }

            if (effectCollider != null)
            {
                // Disabling the effector stops its force on the balloon during the stop.
                effectCollider.enabled = false;
            }

            foreach (ParticleSystem ptc in GetComponentsInChildren<ParticleSystem>())
            {
                ptc.playbackSpeed = 0;
            }
		} else {
            if (_ani != null)
            {
                _ani.Play();
            }

            if (GetComponent<TweenScale>() != null)
            {
                GetComponent<TweenScale>().enabled = isTsEnable;
            }

            if (effectCollider != null)
            {
                effectCollider.enabled = true;
            }

            foreach (ParticleSystem ptc in GetComponentsInChildren<ParticleSystem>())
            {
                ptc.playbackSpeed = 1;
            }
        }
	}

}
