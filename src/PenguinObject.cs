/*
 * Penguin that paces back and forth around its own position and lunges at the balloon. Move idles
 * for 1–2 s, flips direction and sets a target half the moveArea width to that side, and Update
 * walks toward it, restarting Move on arrival. If the balloon stays in the trigger while the
 * penguin walks, Slide waits 0.5 s. When the balloon is on the side the penguin is heading, it
 * switches to the sliding collider and eight-times speed, damages once, decelerates and goes back
 * to pacing.
 */
using UnityEngine;
using System.Collections;

public class PenguinObject : ObjectController {

    enum PenguinType {
        IDLE,
        MOVE,
        SLIDE,
        SLIDE_STOP
    }

    /// <summary>
    /// Current phase; Update reads it each frame, and the coroutines and the trigger handler set
    /// it.
    /// </summary>
    PenguinType p_type;

    public float speed = 1.0f;
	
    public Transform penguinObj;

    public BoxCollider2D moveArea;

    float sliderTimer;

    public PolygonCollider2D[] polygon_col;

    private bool moveleft = true;

    public Vector3 target;

    private Vector3 moveVec;

    private Vector2 vel;

    /// <summary>
    /// True for the whole slide, so a Move coroutine running meanwhile does not start a walk.
    /// </summary>
    bool isSlide = false;

    public Animator penguinAni;

    public LayerMask layermask;

    public TriggerCheck col;

    void Update() {

        if (!isTimeStop){

            if (p_type == PenguinType.IDLE) {
                
            } else if (p_type == PenguinType.MOVE) {

                penguinObj.localPosition += moveVec * speed * Time.deltaTime;

                // Arrival means within 0.3 units of the target on x, from either side.
                if ((penguinObj.position.x > target.x && (penguinObj.position.x - target.x < 0.3f)) || (penguinObj.position.x <= target.x && ((penguinObj.position.x - target.x) > -0.3f))) {

                    p_type = PenguinType.IDLE;

                    StartCoroutine("Move");
                }

            } else if (p_type == PenguinType.SLIDE) {

                penguinObj.localPosition += moveVec * speed * 8.0f * Time.deltaTime;

                // Damage happens at most once per slide: the col check is disabled after the hit
                // and only re-enabled when Move runs.
                if (col.isTrigger && gamecore.balloon._state != BalloonController.BalloonState.STATE_DEATH && gamecore.balloon._state != BalloonController.BalloonState.STATE_DAMAGE) {

                    gamecore.DamageEvent(penguinObj.position);

                    col.enabled = false;
                }

                // The slide phase ends 3 units from the target, leaving room for the deceleration
                // phase.
                if ((penguinObj.position.x > target.x && ((penguinObj.position.x - target.x) < 3.0f)) ||
                    (penguinObj.position.x <= target.x && ((penguinObj.position.x - target.x) > -3.0f))) {

                    p_type = PenguinType.SLIDE_STOP;
                }


            } else if (p_type == PenguinType.SLIDE_STOP) {

                // The factor drops 1.5 per second but not below 0.1, so speed falls from 8x to a
                // 0.8x floor; after 0.4 s it is 0.4, giving 3.2x.
                sliderTimer = Mathf.Clamp(sliderTimer - Time.deltaTime * 1.5f,0.1f,1);

                penguinObj.localPosition += moveVec * speed * 8.0f * sliderTimer * Time.deltaTime;

                if (col.isTrigger && gamecore.balloon._state != BalloonController.BalloonState.STATE_DEATH && gamecore.balloon._state != BalloonController.BalloonState.STATE_DAMAGE) {

                    gamecore.DamageEvent(penguinObj.position);

                    col.enabled = false;
                }

                if ((penguinObj.position.x > target.x && (penguinObj.position.x - target.x < 0.3f)) ||
                    (penguinObj.position.x <= target.x && ((penguinObj.position.x - target.x) > -0.3f))) {

                    p_type = PenguinType.IDLE;

                    ColliderChange(0);

                    isSlide = false;

                    StartCoroutine("Move");
                }
            }
        }
    }

    void OnTriggerStay2D(Collider2D col) {

        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_DAMAGE) return;

        if (col.tag.Equals("balloon")) {

            if (p_type == PenguinType.MOVE) {

                // Only a walking penguin reacts; stopping coroutines cancels the pending Move so
                // the slide decision takes over.
                StopAllCoroutines();

                p_type = PenguinType.IDLE;

                StartCoroutine(Slide(col.transform.position));
            }
        }
    }

    public override void Init() {

        objectName = "Penguin";

        isDamage = true;

        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        p_type = PenguinType.IDLE;

        // Replaces the inspector value with this object's own BoxCollider2D, whose width sets the
        // pacing range.
        moveArea = GetComponent<BoxCollider2D>();

        ColliderChange(0);
        
        StartCoroutine("Move");
    }

    public override void TimeStop(bool b) {

        isTimeStop = b;

        if (b) {

            penguinAni.speed = 0;

        } else {

            penguinAni.speed = 1;
        }
    }

    /// <summary>
    /// Reshapes the body trigger by copying offset and points from polygon_col (0 for walking, 1
    /// for sliding), adding a PolygonCollider2D first if none exists.
    /// </summary>
    public void ColliderChange(int idx) {

        PolygonCollider2D pc = penguinObj.GetComponent<PolygonCollider2D>();

        if (pc == null) {
            pc = penguinObj.gameObject.AddComponent<PolygonCollider2D>();
        }

        pc.isTrigger = true;

        pc.offset = polygon_col[idx].offset;

        pc.points = polygon_col[idx].points;
    }

    IEnumerator Slide(Vector3 _t) {

        yield return new WaitForSeconds(0.5f);

        float x = moveArea.size.x;

        // It slides only toward the side it is already walking, and moveVec is kept from that
        // walk; otherwise pacing resumes.
        if (_t.x - penguinObj.position.x > 0 && moveleft == false) {

            target = this.transform.position + new Vector3(x * 0.5f, 0, 0);

        } else if (_t.x - penguinObj.position.x <= 0 && moveleft == true) {
            
            target = this.transform.position + new Vector3(-x*0.5f, 0, 0);

        } else {

            StartCoroutine("Move");

            yield break;
        }

        sliderTimer = 1.0f;

        isSlide = true;

        ColliderChange(1);

        p_type = PenguinType.SLIDE;

        penguinAni.Play("flypenguin_slide");
    }

    IEnumerator Move() {

        col.enabled = true;

        p_type = PenguinType.IDLE;

        penguinAni.Play("flypenguin_idle");

        yield return new WaitForSeconds(Random.Range(1.0f, 2.0f));

        moveleft = !moveleft;
        
        if (!isSlide) {
            
            p_type = PenguinType.MOVE;

            penguinAni.Play("flypenguin_walk");

            float x = moveArea.GetComponent<BoxCollider2D>().size.x;

            if (moveleft) {

                target = this.transform.position + new Vector3(-x * 0.5f, 0, 0);

            } else {

                target = this.transform.position + new Vector3(x * 0.5f, 0, 0);
            }

            moveVec = (target - penguinObj.position).normalized;

            // Heading right uses a 180-degree Y turn; heading left uses no rotation.
            if (moveVec.x > 0) {
                penguinObj.localEulerAngles = new Vector3(0, 180, 0);
            }else {
                penguinObj.localEulerAngles = new Vector3(0, 0, 0);

            }
            
        }
    }
}
