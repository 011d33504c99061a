/*
 * Runs a train from a start marker to an end marker again and again. Update counts idle time and,
 * after blank seconds, sets isDamage and starts TrainStart; the coroutine speeds the train up
 * toward the end, spins its wheels, and on arrival clears isDamage and the timer so the wait
 * begins again. TimeStop pauses the timer, the train motion, the particle playback and the
 * optional tweens.
 */
using UnityEngine;
using System.Collections;

public class TransObject : ObjectController {

    [SerializeField]
    private Transform train;

    [SerializeField]
    private Transform[] wheels;

    [SerializeField]
    private TweenScale ts;

    [SerializeField]
    private TweenPosition tp;

    [SerializeField]
    private Transform start;

    [SerializeField]
    private Transform end;

    [SerializeField]
    private float speed = 3;

    [SerializeField]
    private float blank = 5;

    [SerializeField]
    private ParticleSystem ptc;

    float timer;


    public override void Init()
    {
        objectName = "Trans";
        isDamage = false;
        isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        // The start and end markers serve only as positions, so their meshes are hidden.
        start.GetComponent<MeshRenderer>().enabled = false;
        end.GetComponent<MeshRenderer>().enabled = false;
    }

    void Update()
    {
        if (isTimeStop) return;
        if(!isDamage)
        {
            timer += Time.deltaTime;
            if(timer > blank)
            {
                isDamage = true;
                timer = 0;
                StartCoroutine("TrainStart");
            }
        }
    }

    IEnumerator TrainStart()
    {
        bool b = true;
        float t = 0;
        float wheelSpeed = 100f;

        Vector3 tpos = train.position;

        // Spin direction comes from where the train sat before being moved back to start: right of
        // the end marker makes the wheels turn the other way.
        if (tpos.x - end.position.x > 0)
        {
            wheelSpeed = -100f;
        }


        train.position = start.position;

        Vector3 v = (end.position - start.position).normalized;

        // The run ends once the train is within 0.4 units of the end marker in x.
        while(Mathf.Abs(train.position.x - end.position.x) > 0.4f)
        {
            if (!isTimeStop)
            {
                if (t < speed)
                {
                    // Speed ramps up by 5 units per second each second until it reaches speed;
                    // with speed 3 that takes 0.6 seconds.
                    t += Time.deltaTime * 5;
                }
                else
                {
                    t = speed;
                }

                train.position = Vector3.MoveTowards(train.position, end.position, Time.deltaTime * t);

                for (int i = 0; i < wheels.Length; i++)
                {
                    // Degrees added each frame are wheelSpeed times the current speed, e.g. 300
                    // per frame at a full speed of 3.
                    wheels[i].localEulerAngles += new Vector3(0, 0, wheelSpeed * t);
                }
            }
            
            yield return new WaitForEndOfFrame();
        }

        isDamage = false;
        timer = 0;

    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            if (ptc != null)
            {
                ptc.playbackSpeed = 0;
            }
            if (tp != null)
            {
                tp.enabled = false;
            }
            if (ts != null)
            {
                ts.enabled = false;
            }
        }
        else
        {
            if (ptc != null)
            {
                ptc.playbackSpeed = 1;
            }
            if (tp != null)
            {
                tp.enabled = true;
            }
            if (ts != null)
            {
                ts.enabled = true;
            }
        }
    }
}
