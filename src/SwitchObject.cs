/*
 * Operates a lever gate. Pressing either side's switch lowers that side's pair of doors and swings
 * the stick, then the doors rise slowly over openTime before the switch can be used again. Update
 * starts SwitchMove on a press while isEvent is false, and isEvent stays set until the coroutine's
 * 2 s cooldown ends. A balloon entering the trigger pops up exclamation marks through
 * ExclamationEvent; isExclamation blocks repeats while they show or while a switch sequence runs.
 * Init also picks which decoration set is visible.
 */
using UnityEngine;

public class SwitchObject : ObjectController
{
    [SerializeField]
    TriggerCheck leftSwitch;
    [SerializeField]
    TriggerCheck rightSwitch;
    [SerializeField]
    GameObject light;
    [SerializeField]
    Transform stick;
    [SerializeField]
    Transform[] doors;

    [SerializeField]
    GameObject[] deco;

    /// <summary>
    /// Chooses which door pair moves: doors[0] and [1] for the left switch, doors[2] and [3] for
    /// the right.
    /// </summary>
    bool isleft = true;
    
    bool isEvent;

    bool isExclamation;
    [SerializeField]
    GameObject left_exclamation;
    [SerializeField]
    GameObject right_exclamation;

    [SerializeField]
    AudioClip open_sfx;
    [SerializeField]
    float openTime = 5f;

    public override void Init()
    {
        objectName = "Switch";

        isDamage = false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        isEvent = false;
        isleft = true;
        isExclamation = false;

        // deco is read in blocks of five and only the block at index size is shown; e.g. maxArea 7
        // clamps to 4 and turns on deco[20] to deco[24]. With fewer than size+1 blocks, none is
        // shown.
        int size = Mathf.Clamp(Envirement.Instance.maxArea, 0, 4);

        for(int i = 0;i < deco.Length / 5;i++)
        {
            if(size == i)
            {
                for(int j = 0;j < 5;j++)
                {
                    deco[i * 5 + j].SetActive(true);
                }
            }
            else
            {
                for (int j = 0; j < 5; j++)
                {
                    deco[i * 5 + j].SetActive(false);
                }
            }
        }

        light.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag.Equals("balloon"))
        {
            if (!isExclamation)
            {
                StartCoroutine("ExclamationEvent");
            }
        }
    }

    void Update()
    {
        // Left is checked first, so if both switches trigger in the same frame the left one wins.
        if(leftSwitch.isTrigger && !isEvent)
        {
            light.SetActive(true);

            // Drops the pressed switch from its rest height of 0.61 to 0.55; SwitchMove puts both
            // back at the end.
            leftSwitch.transform.localPosition = new Vector3(-1.063f, 0.55f, 0);
            isEvent = true;
            isleft = true;

            // Stopping all coroutines cancels a running ExclamationEvent, so it cannot clear
            // isExclamation partway through the switch sequence.
            StopAllCoroutines();
            StartCoroutine(SwitchMove(80f));

            gamecore.PlaySFX(open_sfx);
        }
        else if(rightSwitch.isTrigger && !isEvent)
        {
            light.SetActive(true);

            rightSwitch.transform.localPosition = new Vector3(1.063f, 0.55f, 0);
            isEvent = true;
            isleft = false;

            StopAllCoroutines();
            StartCoroutine(SwitchMove(-80f));
            gamecore.PlaySFX(open_sfx);
        }
    }

    System.Collections.IEnumerator ExclamationEvent()
    {
        isExclamation = true;

        left_exclamation.GetComponent<TweenScale>().PlayForward();
        left_exclamation.GetComponent<TweenRotation>().PlayForward();
        right_exclamation.GetComponent<TweenScale>().PlayForward();
        right_exclamation.GetComponent<TweenRotation>().PlayForward();

        // The marks stay up 3 s, then 1 s more is allowed for the reverse tweens before another
        // balloon can trigger them.
        yield return new WaitForSeconds(3);

        left_exclamation.GetComponent<TweenScale>().PlayReverse();
        left_exclamation.GetComponent<TweenRotation>().PlayReverse();
        right_exclamation.GetComponent<TweenScale>().PlayReverse();
        right_exclamation.GetComponent<TweenRotation>().PlayReverse();

        yield return new WaitForSeconds(1f);

        isExclamation = false;
    }

    System.Collections.IEnumerator SwitchMove(float _angle)
    {
        // isExclamation is held true for the whole sequence so balloons cannot replay the marks;
        // it is cleared only after the cooldown.
        if(!isExclamation)
        {
            isExclamation = true;
        }

        left_exclamation.GetComponent<TweenScale>().PlayReverse();
        left_exclamation.GetComponent<TweenRotation>().PlayReverse();
        right_exclamation.GetComponent<TweenScale>().PlayReverse();
        right_exclamation.GetComponent<TweenRotation>().PlayReverse();

        bool b = true;
        float t = 0f;

        // 문 내리고
        while (b)
        {
            // t climbs at 2 per second, so this phase lasts 0.5 s; the doors drop 1.33*2 per
            // second, about 1.33 in that time, matching the travel from 0.665 to -0.665.
            t += Time.deltaTime * 2;

            if(t > 1f)
            {
                b = false;
                t = 1f;
            }

            if(isleft)
            {
                doors[0].localPosition -= (1.33f * Vector3.up * Time.deltaTime) * 2;
                doors[1].localPosition -= (1.33f * Vector3.up * Time.deltaTime) * 2;
            }
            else
            {
                doors[2].localPosition -= (1.33f * Vector3.up * Time.deltaTime) * 2;
                doors[3].localPosition -= (1.33f * Vector3.up * Time.deltaTime) * 2;
            }
            // The stick angle eases with sin, reaching the full _angle (80 or -80) as t hits 1.
            stick.localEulerAngles = Vector3.forward * _angle * Mathf.Sin(t * 90 * Const.Deg2Rad);
            yield return new WaitForEndOfFrame();
        }

        if (isleft)
        {
            // Snapping removes any overshoot left by the last frame step.
            doors[0].localPosition = new Vector3(0, -0.665f, 0);
            doors[1].localPosition = new Vector3(0, -0.665f, 0);
        }
        else
        {
            doors[2].localPosition = new Vector3(0, -0.665f, 0);
            doors[3].localPosition = new Vector3(0, -0.665f, 0);
        }

        b = true;
        t = 1f;
        
        //문 열기
        while (b)
        {   
            // Opening is spread over openTime seconds; with the default 5 the doors rise 1.33 in 5
            // s while the stick eases back to 0.
            t -= Time.deltaTime / openTime;

            if (t < 0f)
            {
                b = false;
                t = 0f;
            }

            if (isleft)
            {
                doors[0].localPosition += (1.33f * Vector3.up * Time.deltaTime) / openTime;
                doors[1].localPosition += (1.33f * Vector3.up * Time.deltaTime) / openTime;
            }
            else
            {
                doors[2].localPosition += (1.33f * Vector3.up * Time.deltaTime) / openTime;
                doors[3].localPosition += (1.33f * Vector3.up * Time.deltaTime) / openTime;
            }

            stick.localEulerAngles = Vector3.forward * _angle * Mathf.Sin(t * 90 * Const.Deg2Rad);
            yield return new WaitForEndOfFrame();
        }

        if (isleft)
        {
            doors[0].localPosition = new Vector3(0, 0.665f, 0);
            doors[1].localPosition = new Vector3(0, 0.665f, 0);
        }
        else
        {
            doors[2].localPosition = new Vector3(0, 0.665f, 0);
            doors[3].localPosition = new Vector3(0, 0.665f, 0);
        }

        leftSwitch.transform.localPosition = new Vector3(-1.063f, 0.61f, 0);
        rightSwitch.transform.localPosition = new Vector3(1.063f, 0.61f, 0);
        light.SetActive(false);

        // Two-second cooldown before a switch press is accepted again.
        yield return new WaitForSeconds(2);

        isExclamation = false;
        isEvent = false;
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
    }
}
