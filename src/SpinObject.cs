/*
 * Moves a spinning object back and forth between the start and end markers while it hops at random
 * intervals. Its drawn position is spinPos, the walking base, plus jumpPos, the hop offset written
 * by Jump, so the two motions add. Init must run first: it sets the direction, hides the marker
 * meshes, records the base and starts Jump, which restarts itself after every hop.
 */
using UnityEngine;
using System.Collections;

public class SpinObject : ObjectController {

    [SerializeField]
    private Transform spinTrans;
    [SerializeField]
    private TweenScale scaleSpin;
    [SerializeField]
    private TweenRotation rotateSpin;

    [SerializeField]
    private SpriteRenderer sprite;

    [SerializeField]
    private Transform start;
    [SerializeField]
    private Transform end;
    Vector3 moveVec;

    Vector3 spinPos;
    Vector3 jumpPos;

    [SerializeField]
    private bool isMove = true;
    [SerializeField]
    private float speed = 1.0f;
    [SerializeField]
    private float jumpheight = 1.5f;

    private float timer;

    public bool GetIsMove()
    {
        return isMove;
    }
    public void SetIsMove(bool b)
    {
        isMove = b;
    }

    public float GetSpeed()
    {
        return speed;
    }
    public void SetSpeed(float f)
    {
        speed = f;
    }

    public float GetJumpHeight()
    {
        return jumpheight;
    }
    public void SetJumpHeight(float f)
    {
        jumpheight = f;
    }
    public override void Init()
    {
        objectName = "Spin";
        isDamage = true;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        objectTrans = spinTrans;
        camTrans = Camera.main.transform;

        moveVec = (end.position - start.position).normalized;
        // Identical markers would give a zero direction, so movement is turned off.
        if (Vector3.Distance(end.position, start.position) == 0.0f)
        {
            isMove = false;
        }


        start.GetComponent<MeshRenderer>().enabled = false;
        end.GetComponent<MeshRenderer>().enabled = false;

        spinPos = spinTrans.position;

        jumpPos = Vector3.zero;
        StartCoroutine("Jump");
    }

    void Update()
    {

        if (isTimeStop)
            return;

        Vector3 cp = camTrans.position;
        Vector3 op = objectTrans.position;

        // Skips the frame while the squared camera distance exceeds 255, about 15.97 units. Jump
        // keeps updating jumpPos during that time.
        if ((cp.x - op.x) * (camTrans.position.x - op.x) + (camTrans.position.y - op.y) * (camTrans.position.y - op.y) > (255))
        {
            return;
        }

        timer += Time.deltaTime;
        if (timer > 0.1f)
        {
            // Subtracting 0.1 instead of zeroing keeps the leftover time, so the flips stay on a
            // 0.1 second rhythm.
            timer -= 0.1f;
            sprite.flipX = !sprite.flipX;
        }

        if (isMove)
        {

            spinPos += moveVec * speed * Time.deltaTime;

            spinTrans.position = spinPos + jumpPos;


            // Turns around within 0.6 of either marker; only x is tested.
            if (Mathf.Abs(spinTrans.position.x - end.position.x) < 0.6f)
            {
                moveVec = (start.position - end.position).normalized;
            }
            else if (Mathf.Abs(spinTrans.position.x - start.position.x) < 0.6f)
            {
                moveVec = (end.position - start.position).normalized;
            }
        }
        else
        {
            spinTrans.position = spinPos + jumpPos;
        }


    }

    IEnumerator Jump()
    {
        bool ismove = true;
        float t = 0;

        while (ismove)
        {
            if (!isTimeStop)
                t += Time.deltaTime;

            if (t > 1.0f)
            {
                t = 1.0f;
                ismove = false;
            }
            // Height follows sin(180 degrees times t), scaled by jumpheight. At t 0.5 it reaches
            // the full height (1.5 by default), and at t 0 and t 1 it is about zero; the clamp
            // keeps it at or above 0.
            jumpPos = new Vector3(0, Mathf.Clamp(Mathf.Sin((float)(90.0f * t * Mathf.Deg2Rad * 2.0f)), 0.0f, 1.0f) * jumpheight, 0);

            yield return new WaitForEndOfFrame();
        }

        // The pause between hops is 1 to 3 seconds of scaled time and is not held during a time
        // stop. Each cycle starts a new coroutine, and the current one then ends.
        yield return new WaitForSeconds(Random.Range(1.0f,3.0f));
        StartCoroutine("Jump");
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            scaleSpin.enabled = false;
            rotateSpin.enabled = false;
        }
        else
        {
            scaleSpin.enabled = true;
            rotateSpin.enabled = true;
        }
    }

}
