/*
 * A smoke puff that Init hides and Play shows. It floats upward under negative gravity, grows
 * along aniCurve, and disappears after four seconds. Touching the balloon makes it stick at its
 * contact offset and adds 0.4 to the balloon's weight, which is taken back when the puff expires.
 */
using UnityEngine;

public class SmokeObject : ObjectController {


    [SerializeField]
    private AnimationCurve aniCurve;
    private bool isTouch;
    private float timer;
    GameObject target;
    Vector3 p;
    Transform trans;

    private void Update()
    {
        // An attached puff is destroyed outright when the balloon dies or clears, and its added
        // weight is not removed on this path.
        if (gamecore != null && isTouch)
        {
            if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH ||
                gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
            {
                Destroy(gameObject);
            }
        }

        if (!isTimeStop)
        {
            timer += Time.deltaTime;
            trans.localScale = Vector3.one * aniCurve.Evaluate(timer);
            // Deactivating the object stops Update, so the -0.4 is applied once per Play.
            if(timer > 4)
            {
                if(isTouch)
                {
                    gamecore.balloon.SetBalloonWeight(-0.4f);
                }
                gameObject.SetActive(false);
            }
        }
        

        // The puff keeps following the balloon even during a time stop.
        if(isTouch)
        {
            trans.position = target.transform.position + p;
            GetComponent<Rigidbody2D>().gravityScale = 0;
        }

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (gamecore != null)
        {
            if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH ||
                gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR)
                return;
        }

        if (col.tag.Equals("balloon") && !isTouch)
        {
            isTouch = true;
            // Contact clears isTimeStop, so an attached puff keeps its timer running through a
            // stopped period.
            isTimeStop = false;
            target = col.gameObject;
            p = trans.position - target.transform.position;

            gamecore.balloon.SetBalloonWeight(0.4f);
        }
    }
    #region ObjectController 함수
    public override void Init()
    {
        objectName = "Smoke";
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        timer = 0;
        isTouch = false;
        gameObject.SetActive(false);
        trans = transform;
    }
    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            GetComponent<Rigidbody2D>().isKinematic = true;
        }
        else
        {
            GetComponent<Rigidbody2D>().isKinematic = false;
        }
    }
    #endregion

    public void Play()
    {
        timer = 0.0f;
        isTouch = false;
        // A gravity scale of -0.1 makes the body rise slowly; Update sets it to 0 once the puff is
        // attached.
        GetComponent<Rigidbody2D>().gravityScale = -0.1f;
        gameObject.SetActive(true);
    }
}
