/*
 * Runs a snake hazard that attacks a balloon entering its trigger and, if its damage trigger then
 * catches the balloon, holds it and kills it. OnTriggerEnter2D starts the StartDamage coroutine,
 * which fades the red eye in, plays the attack animation and fades the eye out again. Update
 * watches the damage trigger, grabs the balloon through SetHold and starts StartDeath. isMove
 * blocks a new attack until the previous one ends, and isHold pins the balloon to the spawner each
 * frame until death fires. Both coroutines pause their counting while isTimeStop is set.
 */
using UnityEngine;
using System.Collections;

public class AnacondaObject : ObjectController
{
    [SerializeField]
    private Animator _ani;
    [SerializeField]
    private PolygonCollider2D headCol;
    [SerializeField]
    private TriggerCheck damageTrigger;
    [SerializeField]
    private GameObject balloonPos;
    [SerializeField]
    private SpriteRenderer redEye;
    [SerializeField]
    private GameObject spawner;

    private bool isHold = false;
    private bool isMove = false;

    public override void Init()
    {
        objectName = "Anaconda";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // No attack starts while the balloon is cleared, dead, held, frozen or immortal.
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR || gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD || gamecore.balloon._state == BalloonController.BalloonState.STATE_FROZEN || gamecore.balloon._state == BalloonController.BalloonState.STATE_IMMORTAL)
        {
            return;
        }

        if (col.tag.Equals("balloon") && !isTimeStop && !isMove)
        {
            isMove = true;
            StartCoroutine("StartDamage");
        }
    }

    void Update()
    {
        if (isTimeStop)
        {
            return;
        }
        // The grab happens only when SetHold returns true. Otherwise it is retried next frame, as
        // long as the trigger still reports contact.
        if (damageTrigger.gameObject.activeSelf && damageTrigger.isTrigger && !isHold)
        {
            if (gamecore.balloon.SetHold(false))
            {
                isHold = true;
                _ani.SetBool("getBalloon", true);
                StartCoroutine("StartDeath");
            }
        }

        if (isHold)
        {
            gamecore.balloon.transform.position = spawner.transform.position;
        }
    }

    IEnumerator StartDamage()
    {
        isHold = false;
        bool b = true;
        Color temp = redEye.color;
        float count = temp.a;
        while (b)
        {
            if (!isTimeStop)
            {
                // Alpha rises at 2 per second, so from fully transparent the eye reaches 1 after
                // about 0.5 s of unpaused time. RGB is forced to white.
                count += Time.deltaTime*2.0f;
                redEye.color = new Color(1.0f, 1.0f, 1.0f, count);

                if (count >= 1.0f)
                {
                    b = false;
                }
            }

            yield return new WaitForEndOfFrame();
        }

        _ani.Play("anaconda_attack");

        yield return new WaitForSeconds(1.5f);

        b = true;
        count = redEye.color.a;

        while (b)
        {
            if (!isTimeStop)
            {
                count -= Time.deltaTime * 2.0f;
                redEye.color = new Color(1.0f, 1.0f, 1.0f, count);

                if (count <= 0.0f)
                {
                    b = false;
                }
            }

            yield return new WaitForEndOfFrame();
        }

        isMove = false;
    }

    IEnumerator StartDeath()
    {
        bool b = true;
        float time = 0.0f;
        while (b)
        {
            if (!isTimeStop)
            {
                time += Time.deltaTime;
                if (time >= 1.4f)
                {
                    b = false;
                }
            }
            yield return new WaitForEndOfFrame();
        }
        isHold = false;
        // The snake's y rotation picks the death direction: 0 sends the balloon left, and any
        // other angle sends it right.
        if (transform.localEulerAngles.y == 0)
        {
            gamecore.DeathEvent(Vector3.left);
        }
        else
        {
            gamecore.DeathEvent(Vector3.right);
        }
        gamecore.balloon.transform.position = balloonPos.transform.position;
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            _ani.speed = 0.0f;
        }
        else
        {
            _ani.speed = 1.0f;
            // Clears the damage trigger's contact flag on resume, so Update does not act on a
            // contact recorded before the pause.
            damageTrigger.isTrigger = false;
        }
    }
}
