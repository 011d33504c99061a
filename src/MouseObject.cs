/*
 * Moves a mouse that paces back and forth inside moveArea and chases the balloon horizontally
 * while the balloon is in its trigger. Coroutines pick the mode and direction: Move idles and then
 * walks, and Tracking chases. FixedUpdate applies moveVec each physics step in MOVE and TRACKING.
 * Update gates that movement on camera distance and time stop through isUpdate. Init must run
 * first to set camTrans, register the clips and start Move.
 */
using UnityEngine;
using System.Collections;

public class MouseObject : ObjectController {

    private enum MouseType
    {
        IDLE, MOVE, TRACKING
    }
    private MouseType p_type;

    public Transform mouseTrans;
    public BoxCollider2D moveArea;

    public Vector3 target;
    public Vector3 moveVec;

    public float speed = 5;
    public bool moveright = true;

    Vector2 vel;

    public Animation mouseAni;

    [SerializeField] AnimationClip clip_idle;
    [SerializeField] AnimationClip clip_move;

    RaycastHit2D ray;

    private bool isUpdate = true;

    private void FixedUpdate()
    {
        if (!isUpdate) return;

        if (p_type == MouseType.MOVE)
        {
            mouseTrans.localPosition += moveVec * speed * Time.fixedDeltaTime;

            // Arrival is judged on x alone with 0.3 units of slack, because movement is horizontal
            // and a fixed step can pass an exact point.
            if (Mathf.Abs(mouseTrans.position.x - target.x) < 0.3f)
            {
                p_type = MouseType.IDLE;
                StartCoroutine("Move");
            }
        }
        else if (p_type == MouseType.TRACKING)
        {
            mouseTrans.localPosition += moveVec * speed * Time.fixedDeltaTime;
        }
    }

    private void Update()
    {
        if (!isTimeStop)
        {
            Vector3 tmp = camTrans.position;

            // Compares the squared camera-to-mouse distance with 525: a mouse 20 units away (400)
            // moves, while one 25 units away (625) freezes. A time stop also falls through and
            // clears isUpdate.
            if ((tmp.x - objectTrans.position.x) * (camTrans.position.x - objectTrans.position.x)
                + (camTrans.position.y - objectTrans.position.y) * (camTrans.position.y - objectTrans.position.y) < 525)
            {
                isUpdate = true;
                return;
            }
        }

        isUpdate = false;
    }
    

    private void OnTriggerEnter2D(Collider2D col)
    {
        // A balloon that is already hit or dead does not start a chase.
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH
            || gamecore.balloon._state == BalloonController.BalloonState.STATE_DAMAGE)
            return;

        if (col.tag.Equals("balloon") && !isTimeStop)
        {
            StopAllCoroutines();
            StartCoroutine("Tracking");
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag.Equals("balloon"))
        {
            // Clearing isDamage is what ends the Tracking loop. The coroutines are also stopped
            // here so that Move restarts immediately.
            isDamage = false;

            if (!isTimeStop)
            {
                StopAllCoroutines();
                StartCoroutine("Move");
            }
        }
    }

    public override void Init()
    {
        objectName = "Mouse";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        objectTrans = mouseTrans;
        
        camTrans = Camera.main.transform;

        p_type = MouseType.IDLE;

        // Registers the clips under the names that Move and Tracking play.
        mouseAni.AddClip(clip_idle, "Mouse_idle");
        mouseAni.AddClip(clip_move, "Mouse_move");

        StartCoroutine("Move");
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if (b)
        {
            mouseAni.enabled = false;
        }
        else
        {
            mouseAni.enabled = true;
        }
    }

    IEnumerator Move()
    {
        p_type = MouseType.IDLE;

        mouseAni.Play("Mouse_idle");

        bool bBreak = true;
        // The idle pause lasts 1 to 4 seconds and only counts down while time is not stopped.
        float timer = UnityEngine.Random.Range(1.0f, 4.0f);

        while (bBreak)
        {
            if (!isTimeStop)
            {
                timer -= Time.deltaTime;

                if (timer <= 0)
                    bBreak = false;
            }

            yield return new WaitForEndOfFrame();
        }

        // Flipping before each walk makes the mouse alternate sides; when moveright is true it
        // heads for the left edge.
        moveright = !moveright;

        p_type = MouseType.MOVE;

        mouseAni.Play("Mouse_move");

        float Limit_dis = moveArea.size.x;

        if (moveright)
        {
            // The target is half the area width from the root transform, scaled by its x scale;
            // for example, width 6 and scale 1 put it 3 units left.
            target = transform.position + new Vector3(-Limit_dis * 0.5f, 0, 0) * transform.localScale.x;
        }
        else
        {
            target = transform.position + new Vector3(Limit_dis * 0.5f, 0, 0) * transform.localScale.x;
        }

        moveVec = (target - mouseTrans.position).normalized;

        // The sprite is mirrored by a 180-degree Y rotation whenever the walk heads toward +x.
        if (moveVec.x > 0)
        {
            mouseTrans.localEulerAngles = new Vector3(0, 180, 0);
        }
        else
        {
            mouseTrans.localEulerAngles = new Vector3(0, 0, 0);
        }
    }

    IEnumerator Tracking()
    {
        p_type = MouseType.TRACKING;
        mouseAni.Play("Mouse_move");

        isDamage = true;

        // Re-aims every 0.1 s toward the balloon's x only. If the balloon is straight above, the
        // zero vector normalizes to zero and the mouse stands still.
        while(isDamage)
        {
            if (!isTimeStop)
            {
                target = new Vector3(gamecore.balloon.transform.position.x, 0, 0);

                moveVec = target - mouseTrans.position;
                moveVec = new Vector3(moveVec.x, 0, 0);
                moveVec.Normalize();

                if (moveVec.x > 0)
                {
                    mouseTrans.localEulerAngles = new Vector3(0, 180, 0);
                }
                else
                {
                    mouseTrans.localEulerAngles = new Vector3(0, 0, 0);
                }

                // The chase ends when the balloon is hit or dies, and the mouse then falls back to
                // patrolling.
                if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH
                    || gamecore.balloon._state == BalloonController.BalloonState.STATE_DAMAGE)
                    isDamage = false;
            }

            yield return new WaitForSeconds(0.1f);
        }

        StartCoroutine("Move");
    }
}
