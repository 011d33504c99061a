/*
 * Runs a snapping flower: the balloon entering its outer trigger plays a stretch animation, and
 * contact reported by the damage collider's TriggerCheck catches the balloon. The balloon is then
 * dragged onto the collider over about half a second and held for a second, after which a death is
 * triggered.
 */
using UnityEngine;

public class DamageFlower1Object : ObjectController {

	[SerializeField] private Animator _ani;
	[SerializeField] private BoxCollider2D col_damage;

    public bool isCatch = false;
	
	private float timer = 0;
	
	public override void Init()
	{
		objectName = "DamageFlower1";
		isDamage = true;
		isTimeStop = false;
		
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        isCatch = false;
        timer = 0;
	}
	
	public override void TimeStop(bool b)
	{
		isTimeStop = b;
		
		if(b)
		{
			_ani.speed = 0;
		}
		else
		{
			// Clearing the contact flag on resume means a catch needs TriggerCheck to report
			// contact again.
			col_damage.GetComponent<TriggerCheck>().isTrigger = false;
			_ani.speed = 1;
		}
	}

    
    void Update()
    {
        if (isTimeStop)
            return;

        // SetHold is called only when contact is flagged, and the catch starts only if it returns
        // true.
        if (col_damage.GetComponent<TriggerCheck>().isTrigger && gamecore.balloon.SetHold(false))
        {
            gamecore.hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
            gamecore.hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);

            isCatch = true;
            
            _ani.SetBool("isCatch", true);
        }

        if (isCatch)
        {
            if (timer < 1)
            {
                // The timer runs from 0 to 1 at double speed, about 0.5 s; Lerp with a growing
                // fraction pulls the balloon in faster each frame and lands it exactly once the
                // fraction reaches 1.
                timer += Time.deltaTime * 2f;

                gamecore.balloon.transform.position = Vector3.Lerp(gamecore.balloon.transform.position, col_damage.transform.position, timer);
            }
            else if (timer >= 1 && timer < 2)
            {
                // One more second at normal speed before the death.
                timer += Time.deltaTime;
            }
            else if(timer >= 2f)
            {
                gamecore.DeathEvent(Vector3.up);
                isCatch = false;
                timer = 0;
            }
            
        }
    }
	
	void OnTriggerEnter2D(Collider2D col)
	{
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            return;

		if(col.tag.Equals("balloon") && !isTimeStop)
		{
            _ani.SetTrigger("stretchTrigger");
		}
	}

}
