/*
 * Runs a flower that, when the balloon enters its trigger, plays its animation and particles and
 * swells its damage circle out to radius 3 and back. The balloon is damaged on every frame it is
 * inside. A pulse takes about three seconds before it can fire again, and time stop freezes the
 * animation, particles and pulse.
 */
using UnityEngine;
using System.Collections;

public class DamageFlower2Object : ObjectController {

	[SerializeField] private Animator _ani;
	[SerializeField] private ParticleSystem particle;
	[SerializeField] private CircleCollider2D col_damage;

    public bool startDamage = false;

    public override void Init()
    {
        objectName = "DamageFlower2";
        isDamage = true;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        startDamage = false;
        col_damage.radius = 0.11f;
    }
	
	public override void TimeStop(bool b)
	{
		isTimeStop = b;
		
		if(b)
		{
			_ani.speed = 0;
			particle.playbackSpeed = 0;
		}
		else
		{
			_ani.speed = 1;
			particle.playbackSpeed = 1;
		}
	}
    
    void Update()
    {
        // DamageEvent fires on every frame of overlap while the pulse is active.
        if (startDamage && !isTimeStop && col_damage.GetComponent<TriggerCheck>().isTrigger)
        {
            gamecore.DamageEvent(transform.position);
        }
    }

	void OnTriggerEnter2D(Collider2D col)
	{
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            return;

		if(col.tag.Equals("balloon") && !isTimeStop && !startDamage)
		{
            startDamage = true;

            _ani.SetTrigger("damageStart");

            particle.Play();

            StartCoroutine(DamageStop());
		}
	}

    IEnumerator DamageStop()
    {
        float timer = 0;

        // Growing and shrinking at 3 units per second take about one second each; timer adds up
        // both.
        while (col_damage.radius < 3)
        {
            while (isTimeStop) yield return new WaitForEndOfFrame();
            col_damage.radius += Time.deltaTime * 3;
            timer += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        while (col_damage.radius > 0.05f)
        {
            while (isTimeStop) yield return new WaitForEndOfFrame();
            col_damage.radius -= Time.deltaTime * 3;
            timer += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        // Waits out the rest of a three-second cycle, e.g. about 1 s after a 2 s pulse; this wait
        // ignores isTimeStop, so the loop after it holds re-arming until any stop ends.
        yield return new WaitForSeconds(3f - timer);

        while (isTimeStop)
        {
            yield return new WaitForEndOfFrame();
        }

        startDamage = false;
    }

}
