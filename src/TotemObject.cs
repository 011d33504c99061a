/*
 * Turns a totem toward the balloon and shoots arrows at it while the balloon is inside a trigger
 * area. Update polls trigger.isTrigger each frame and uses isDamage as the attacking flag:
 * entering starts ShotArrow, leaving stops it and restores the eye tween and the rest angles of
 * the arms. ShotArrow picks a side from the balloon's x position, spawns an arrow at that side's
 * spawner, sets the eye and arm pose, and repeats every attackDelay seconds. TimeStop halts the
 * coroutine and, on resume, restarts shooting after a full attackDelay wait.
 */
using UnityEngine;
using System.Collections;

public class TotemObject : ObjectController {


    [SerializeField]
    private TweenPosition eyeTween;

    [SerializeField]
    private GameObject rightArm;

    [SerializeField]
    private GameObject leftArm;

    [SerializeField]
    private TriggerCheck trigger;

    [SerializeField]
    private Transform spawner_r;

    [SerializeField]
    private Transform spawner_l;

    [SerializeField]
    private GameObject arrow;

    /// <summary>
    /// Delay before the first shot of a ShotArrow run: 1 second on entering the trigger,
    /// attackDelay after resuming from a time stop.
    /// </summary>
    private float wtime = 1;
    private bool isRight = true;

    public float attackDelay = 2;

    public override void Init()
    {
        objectName = "Totem";
        isDamage = false;
        isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        eyeTween.PlayForward();

    }

    void Update()
    {
        // While paused the trigger is not polled, so entering or leaving during a pause only takes
        // effect after resume.
        if (isTimeStop) return;

        if (trigger.isTrigger)
        {
            if (!isDamage)
            {
                isDamage = true;
                wtime = 1;

                StartCoroutine("ShotArrow");
            }
        }
        else
        {
            if (isDamage)
            {
                isDamage = false;
                // StopAllCoroutines ends ShotArrow wherever it is waiting, and the arms are put
                // back to the rest pose set below.
                StopAllCoroutines();
                eyeTween.enabled = true;
                leftArm.transform.localEulerAngles = new Vector3(0, 180, 0);
                rightArm.transform.localEulerAngles = new Vector3(0, 0, 0);
            }

        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            eyeTween.enabled = false;
            // isDamage is kept as it was so that resuming knows whether to restart shooting.
            StopAllCoroutines();
        }
        else
        {
            eyeTween.enabled = true;
            wtime = attackDelay;
            if (isDamage)
            {
                StartCoroutine("ShotArrow");
            }
        }
    }

    IEnumerator ShotArrow()
    {
        eyeTween.enabled = false;
        yield return new WaitForSeconds(wtime);
        while (isDamage)
        {

            // Only x is compared, so a balloon at exactly the same x as the totem counts as left.
            Vector3 v = gamecore.balloon.transform.position;

            if (v.x - transform.position.x > 0)
            {
                isRight = true;
            }
            else
            {
                isRight = false;
            }



            // Each arrow is a new copy of the arrow object, parented to the totem and placed by
            // copying the spawner's local position into the arrow's local position.
            GameObject go = Instantiate(arrow) as GameObject;
            go.SetActive(true);
            go.transform.parent = transform;
            go.transform.localScale = Vector3.one;

            if (isRight)
            {
                go.transform.localPosition = spawner_r.localPosition;
                eyeTween.GetComponent<TweenPosition>().gameObject.transform.localPosition = eyeTween.from;
                leftArm.transform.localEulerAngles = new Vector3(180, 180, 0);
                rightArm.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            else
            {
                go.transform.localPosition = spawner_l.localPosition;
                eyeTween.GetComponent<TweenPosition>().gameObject.transform.localPosition = eyeTween.to;
                leftArm.transform.localEulerAngles = new Vector3(0, 180, 0);
                rightArm.transform.localEulerAngles = new Vector3(180, 0, 0);
            }


          

            ArrowObject spObj = go.GetComponent<ArrowObject>();
            spObj.Init();
            spObj.SetDirection(isRight);


            // Each cycle lasts attackDelay: with 2, the firing pose holds 1.6 seconds and the
            // second arm pose 0.4 seconds before the next shot.
            yield return new WaitForSeconds(attackDelay *0.8f);

            if (isRight)
            {
                eyeTween.GetComponent<TweenPosition>().gameObject.transform.localPosition = eyeTween.from;
                leftArm.transform.localEulerAngles = new Vector3(0, 180, 0);
                rightArm.transform.localEulerAngles = new Vector3(180, 0, 0);
            }
            else
            {
                eyeTween.GetComponent<TweenPosition>().gameObject.transform.localPosition = eyeTween.to;
                leftArm.transform.localEulerAngles = new Vector3(180, 180, 0);
                rightArm.transform.localEulerAngles = new Vector3(0, 0, 0);
            }

            yield return new WaitForSeconds(attackDelay * 0.2f);

            
        }

    }


}
