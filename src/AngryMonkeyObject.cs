/*
 * Lets a monkey throw fruit at a balloon inside its trigger. OnTriggerStay2D picks a left or right
 * throw animation from the balloon's side, stores the balloon's position in vel and arms a shot.
 * Update spawns one fruit once shottiming is set from outside this class. isShot holds off another
 * throw for one second.
 */
using UnityEngine;

public class AngrymonkeyObject : ObjectController
{
    [SerializeField]
    private Animator _ani;

    [SerializeField]
    private GameObject shotPointer, fruit;

    public bool shottiming;
    private bool testb;

    private bool isShot;
    private float timer;

    private Vector3 vel;

    public override void Init()
    {
        objectName = "AngryMonkey";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        isShot = false;
        timer = 0.0f;
    }

    void Update()
    {
        if (isShot)
        {
            timer += Time.deltaTime;
            if (timer > 1.0f)
            {
                timer = 0.0f;
                isShot = false;
            }

            if (shottiming && testb)
            {
                GameObject instFruit = Instantiate(fruit);
                instFruit.transform.position = shotPointer.transform.position;

                // vel changes from a stored position to an impulse. For example, a balloon at
                // (5,3) and a pointer at (2,-1) give (3,4), which is normalized to (0.6,0.8) and
                // scaled to (6,8).
                vel = (vel - shotPointer.transform.position).normalized * 10f;
                instFruit.GetComponent<Rigidbody2D>().AddForce(new Vector2(vel.x, vel.y), ForceMode2D.Impulse);

                shottiming = false;
                testb = false;
            }
        }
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
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
        {
            return;
        }
        if (col.tag.Equals("balloon") && !isTimeStop && !isShot)
        {
            isShot = true;
            testb = true;
            
            Vector3 monkeypos = this.gameObject.transform.position;

            // A negative difference means the balloon lies to the right of the monkey.
            if ((monkeypos.x - col.transform.position.x) < 0)
            {
                _ani.SetTrigger("rightThrow");

            }

            else
            {
                _ani.SetTrigger("leftThrow");

            }

            vel = gamecore.balloon.transform.position;

            timer = 0.0f;
        }
    }



    
}
