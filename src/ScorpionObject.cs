/*
 * Drives a scorpion enemy that idles, walks within a band around its root object, and switches to
 * a timed attack when its trigger reports contact with a balloon that is neither dead nor
 * immortal. Init must run first, because it fills gamecore, objectTrans and camTrans, registers
 * the three clips under the names Play uses, and starts Move. Move waits, picks a target and sets
 * MOVE; Update steps toward that target and restarts Move on arrival. An attack stops every
 * coroutine, and Attack resumes walking or idling two seconds later.
 */
using UnityEngine;
using System.Collections;

public class ScorpionObject: ObjectController
{

    /// <summary>
    /// Only MOVE makes Update change the position; IDLE and ATTACK leave the scorpion standing
    /// still.
    /// </summary>
    enum ScorpionType
    {
        IDLE = 0,
        MOVE,
        ATTACK
    }

    private ScorpionType type;

    public float speed = 1.0f;
    public bool isMove = true;
    public bool moveright = true;

    public Transform scorpionTrans;
    public BoxCollider2D moveArea;
    public TriggerCheck trigger;

    private Vector3 target;
    private Vector3 moveVec;
    private Vector2 vel;

    public Animation scorpionAni;
    public LayerMask layermask;

    [SerializeField]
    private AnimationClip clip_idle;
    [SerializeField]
    private AnimationClip clip_move;
    [SerializeField]
    private AnimationClip clip_attack;

    private RaycastHit2D ray;

    #region MonoBehaviour 함수

    // Update is called once per frame
    void Update ()
	{
        if (isTimeStop)
            return;

        Vector3 cp = camTrans.position;
        Vector3 op = objectTrans.position;

        // Skips all work while the squared distance from the camera is 255 or more, about 15.97
        // units; the y term reads camTrans.position directly but equals cp.
        if((cp.x - op.x) * (camTrans.position.x - op.x) + (camTrans.position.y - op.y) * (camTrans.position.y - op.y) >= (255))
        {
            return;
        }

        if (type == ScorpionType.MOVE)
        {
            scorpionTrans.localPosition += (moveVec * speed) * Time.deltaTime;

            // Arrival is tested on x only, with a 0.3 tolerance. IDLE is set before Move restarts
            // so that no further steps happen during the wait.
            if(Mathf.Abs(scorpionTrans.position.x - target.x) < 0.3f)
            {
                type = ScorpionType.IDLE;
                if(isMove)
                    StartCoroutine("Move");
            }
        }

        if(trigger.isTrigger)
        {
            if(gamecore.balloon._state != BalloonController.BalloonState.STATE_DEATH && gamecore.balloon._state != BalloonController.BalloonState.STATE_IMMORTAL)
            {
                if (!isDamage && !isTimeStop)
                {
                    type = ScorpionType.ATTACK;
                    isDamage = true;
                    // Cancels a pending Move wait or walk, so only the Attack timer decides when
                    // movement resumes.
                    StopAllCoroutines();
                    scorpionAni.Play("Scorpion_attack");
                    StartCoroutine("Attack");
                }
            }
        }
    
    }
    #endregion

    #region ObjectController 함수

    public override void Init()
    {
        objectName = "Scorpion";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        objectTrans = scorpionTrans;
        camTrans = Camera.main.transform;

        type = ScorpionType.IDLE;

        scorpionAni.AddClip(clip_idle, "Scorpion_idle");
        scorpionAni.AddClip(clip_move, "Scorpion_move");
        scorpionAni.AddClip(clip_attack, "Scorpion_attack");

        // The collider is switched off here; Move still reads its size to set the walking range.
        moveArea.enabled = false;

        if (isMove)
            StartCoroutine("Move");
        else
            scorpionAni.Play("Scorpion_idle");

    }


    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            scorpionAni.enabled = false;
        }
        else
        {
            scorpionAni.enabled = true;
        }
    }

    #endregion

    #region Coroutine 함수
    private IEnumerator Move()
    {
        type = ScorpionType.IDLE;
        scorpionAni.Play("Scorpion_idle");
        bool b = true;
        float timer = Random.Range(2.0f, 5.0f);
        while (b)
        {
            if (!isTimeStop)
            {
                timer -= Time.deltaTime;
                if (timer <= 0.0f)
                    b = false;
            }

            yield return new WaitForEndOfFrame();
        }

        // The side flips on every call, so walks alternate. When moveright is true the target lies
        // to the left: a moveArea width of 4 puts it 2 units left of the root transform.
        moveright = !moveright;

        type = ScorpionType.MOVE;
        scorpionAni.Play("Scorpion_move");
        float x = moveArea.size.x;
        if(moveright)
        {
            target = transform.position + new Vector3(-x * 0.5f, 0, 0);
        }
        else
        {
            target = transform.position + new Vector3(x * 0.5f, 0, 0);
        }
        moveVec = (target - scorpionTrans.position).normalized;
        // Facing right is a 180 degree turn about y; any other direction resets the rotation to
        // zero.
        if(moveVec.x > 0.0f)
        {
            scorpionTrans.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
        }
        else
        {
            scorpionTrans.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        }
    }

    private IEnumerator Attack()
    {
        bool b = true;
        float timer = 0.0f;
        while(b)
        {
            if (!isTimeStop)
            {
                timer += Time.deltaTime;
                if (timer > 2.0f)
                {
                    b = false;
                }
            }

            yield return new WaitForEndOfFrame();
        }

        // Update's attack branch requires isDamage to be false, so a new attack can start only
        // after this point.
        isDamage = false;

        if (isMove)
            StartCoroutine("Move");
        else
        {
            type = ScorpionType.IDLE;
            scorpionAni.Play("Scorpion_idle");
        }
    }
    #endregion

}
