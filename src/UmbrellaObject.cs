/*
 * A drifting umbrella that moves back and forth between start and end markers with a sideways bob
 * and grabs the balloon on contact. On a catch it swaps to its attack look and plays the first
 * scale tween. If the balloon accepts the hold, the umbrella drags it to point on every physics
 * step. Two seconds later it kills a held balloon, plays the second tween and, through
 * TweenFinish, returns to idle and resumes drifting. isDamage marks this attack phase.
 */
using System;
using System.Collections;
using UnityEngine;

public class UmbrellaObject : ObjectController
{
    [SerializeField]
    private Transform umbrella;

    [SerializeField]
    private Transform start;

    [SerializeField]
    private Transform end;

    [SerializeField]
    private float speed = 0.5f;

    [SerializeField]
    private GameObject idleObj;

    [SerializeField]
    private GameObject attackObj;

    [SerializeField]
    private Transform point;

    [SerializeField]
    private TweenScale[] tweenList;

    [SerializeField]
    private TweenScale ts;

    private Vector3 originVec;

    private Vector3 moveVec;

    private Vector3 boganVec;

    private float boganValue;

    private bool ishold;

    private float timer;

    private float posTimer;

    public override void Init()
    {
        objectName = "Umbrella";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        ishold = false;
        // originVec is the position on the path without the bob, so the bob offset never
        // accumulates.
        originVec = umbrella.position;
        moveVec = (end.position - start.position).normalized;
        // Crossing with forward gives the in-plane perpendicular of the path: a path along +x bobs
        // along -y.
        boganVec = Vector3.Cross(moveVec, Vector3.forward);
        // Marker text is cleared so the markers show nothing during play.
        start.GetComponent<TextMesh>().text = string.Empty;
        end.GetComponent<TextMesh>().text = string.Empty;
    }

    private void FixedUpdate()
    {
        if (isTimeStop)
        {
            return;
        }
        if (ishold)
        {
            // posTimer rises at 4 per second. After 0.25 s the Lerp factor reaches 1 and the
            // balloon sits exactly on point; before then it closes part of the gap each step.
            if (posTimer < 1f)
            {
                posTimer += Time.deltaTime * 4f;
            }
            else
            {
                posTimer = 1f;
            }
            gamecore.balloon.transform.position = Vector3.Lerp(gamecore.balloon.transform.position, point.position, posTimer);
        }
    }

    private void Update()
    {
        if (isTimeStop)
        {
            return;
        }
        if (isDamage)
        {
            timer += Time.deltaTime;
            // Two seconds after the catch the attack ends, and a balloon still held is killed with
            // a downward direction.
            if (timer > 2f)
            {
                if (ishold)
                {
                    gamecore.DeathEvent(Vector3.down);
                    ishold = false;
                }
                // The single tween ts is loaded with the second template's settings before
                // replaying.
                ts.from = tweenList[1].from;
                ts.to = tweenList[1].to;
                ts.duration = tweenList[1].duration;
                ts.style = tweenList[1].style;
                ts.animationCurve = tweenList[1].animationCurve;
                ts.ResetToBeginning();
                ts.PlayForward();
                isDamage = false;
                timer = 0f;
                StartCoroutine("TweenFinish");
            }
        }
        else
        {
            // Drift and bob run only outside the attack phase, so the umbrella stands still while
            // it holds.
            originVec += moveVec * Time.deltaTime * speed;
            boganValue += Time.deltaTime;
            // Sin takes radians. With speed 0.5 the argument grows by 0.9 per second, so the bob
            // of up to 0.3 units repeats about every 7 s.
            umbrella.position = originVec + boganVec * Mathf.Sin(90f * speed * 0.02f * boganValue) * 0.3f;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Touching a marker points the path toward the other marker, which is how the umbrella
        // reverses.
        if (col.name.Equals("umbrellaStart"))
        {
            moveVec = (end.position - start.position).normalized;
        }
        else if (col.name.Equals("umbrellaEnd"))
        {
            moveVec = (start.position - end.position).normalized;
        }
        if (col.gameObject.tag.Equals("balloon") && !isTimeStop && !isDamage)
        {
            isDamage = true;
            idleObj.SetActive(false);
            attackObj.SetActive(true);
            ts.from = tweenList[0].from;
            ts.to = tweenList[0].to;
            ts.duration = tweenList[0].duration;
            ts.style = tweenList[0].style;
            ts.animationCurve = tweenList[0].animationCurve;
            ts.ResetToBeginning();
            ts.PlayForward();
            // The hold is taken only if SetHold(false) returns true; otherwise the umbrella still
            // attacks but does not drag the balloon.
            if (!ishold && gamecore.balloon.SetHold(false))
            {
                ishold = true;
                gamecore.hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
                gamecore.hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
            }
        }
    }

    private IEnumerator TweenFinish()
    {
        // Waits out the second tween plus 0.1 s before restoring the idle object.
        yield return new WaitForSeconds(tweenList[1].duration + 0.1f);
        idleObj.SetActive(true);
        attackObj.SetActive(false);
        yield break;
    }

    public override void TimeStop(bool b)
    {
        // Only the flag is stored; Update and FixedUpdate return early while it is set, freezing
        // drift, drag and the two-second count.
        isTimeStop = b;
        if (b)
        {
        }
    }
}
