/*
 * Fires the Animator trigger Attack when the player balloon enters, unless the balloon is dead,
 * cleared or held, or time is stopped. It then treats isDamage as a 10-second cooldown counted by
 * aniTimer in Update. A time stop sets the Animator speed to 0 and pauses the cooldown.
 */
using UnityEngine;

public class BigOctopusObject : ObjectController
{
    [SerializeField]
    private Animator _ani;

    public GameObject[] bandage;

    public float aniTimer;

    public override void Init()
    {
        objectName = "BigOctopus";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            _ani.speed = 0f;
        }
        else
        {
            _ani.speed = 1f;
        }
    }

    void Update()
    {
        if (isTimeStop)
            return;

        if (isDamage)
        {
            aniTimer += Time.deltaTime;
            // For example, an attack at aniTimer 0 can fire again only after more than 10 unpaused
            // seconds.
            if (aniTimer > 10f)
            {
                isDamage = false;
                aniTimer = 0f;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR || gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD)
            return;
        if(col.tag.Equals("balloon") && !isTimeStop)
        {
            // The cooldown check stops the trigger from being re-sent while the attack is still
            // cooling down.
            if (!isDamage)
            {
                isDamage = true;
                _ani.SetTrigger("Attack");
            }
        }
    }
}
