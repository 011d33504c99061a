/*
 * Runs a timed water-spray cycle when a balloon touches the mammoth. The trigger starts a red-eye
 * fade, and then Update steps a five-state machine through the shared state and timer fields:
 * wait, grow water, spray, shrink water, cool down. Coroutines cross-fade or flicker the end_water
 * sprites alongside those states. They, like Update, stop advancing while isTimeStop is set. Init
 * must run first, because it records the water's full height and sets the spray tween's range from
 * it.
 */
using UnityEngine;
using System.Collections;

public class MammothObject : ObjectController {

    [SerializeField] private SpriteRenderer redEye;

    [SerializeField] private GameObject nose1;
    [SerializeField] private GameObject nose2;
    [SerializeField] private GameObject water;
    [SerializeField] private GameObject water2;
    [SerializeField] private SpriteRenderer[] end_water;

    [SerializeField] private TweenScale waterScale;
    [SerializeField] private TweenPosition wavePosition;
    [SerializeField] private ParticleSystem steamPtc;
    [SerializeField] private ParticleSystem waterPtc;

    [SerializeField] private DamageObject[] damageObjs;

    /// <summary>
    /// Full vertical scale of water2 as placed in the scene; the grow and shrink steps scale
    /// relative to it.
    /// </summary>
    private float scaleY;
    private int state;
    private float timer;

    public override void Init()
    {
        objectName = "Mammoth";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        scaleY = water2.transform.localScale.y;
        // The spray tween swings between full height and 95% of it, e.g. scaleY 2 gives 2 down to
        // 1.9.
        waterScale.from = new Vector3(1.0f, scaleY, 1.0f);
        waterScale.to = new Vector3(1.0f, scaleY - scaleY * 0.05f, 1.0f);
        water.SetActive(false);

        for(var a = 0; a < damageObjs.Length; a++)
        {
            damageObjs[a].Init();
        }

        nose1.SetActive(true);
        nose2.SetActive(false);
        redEye.color = new Color(1, 1, 1, 0);
    }

    private void Update()
    {
        if (isTimeStop) return;

        if(isDamage)
        {
            timer += Time.deltaTime;

            // State 0: a one-second pause that matches the red-eye fade, after which the steam
            // stops and the water starts from zero height.
            if(state == 0)
            {
                if(timer > 1)
                {
                    state = 1;
                    timer = 0;

                    steamPtc.emissionRate = 0;

                    water.SetActive(true);
                    water2.transform.localScale = new Vector3(1, 0, 1);

                    StartCoroutine("SpriteChange1");

                    nose1.SetActive(false);
                    nose2.SetActive(true);
                }
            }
            // State 1: water2 grows along a quarter sine over 0.4 s. timer*2.5*90 degrees reaches
            // 90 at 0.4 s, so 0.2 s gives sin 45°, about 0.71 of scaleY.
            if(state == 1)
            {
                if(timer < 0.4f)
                {
                    water2.transform.localScale = new Vector3(1, scaleY * Mathf.Sin(timer * 2.5f * 90 * Mathf.Deg2Rad), 1);
                }
                else
                {
                    state = 2;
                    timer = 0;

                    waterScale.ResetToBeginning();
                    waterScale.PlayForward();

                    waterPtc.emissionRate = 10;

                    StartCoroutine("SpriteChange2");
                }
            }
            // State 2: after five seconds of spray, the tween freezes, the flicker stops and only
            // the first end_water sprite stays visible. Indices 0 to 2 are used directly, so
            // end_water needs at least three entries.
            if(state == 2)
            {
                if(timer > 5)
                {
                    state = 3;
                    timer = 0;

                    waterScale.enabled = false;

                    end_water[2].color = new Color(1, 1, 1, 0);
                    end_water[1].color = new Color(1, 1, 1, 0);
                    end_water[0].color = new Color(1, 1, 1, 1);

                    StopCoroutine("SpriteChange2");
                }
            }
            // State 3: the water shrinks linearly over 0.4 s, e.g. 0.1 s leaves 75% of scaleY.
            if(state == 3)
            {
                if(timer < 0.4f)
                {
                    water2.transform.localScale = new Vector3(1, scaleY * (1 - timer * 2.5f), 1);
                }
                else
                {
                    state = 4;
                    timer = 0;

                    water.SetActive(false);
                    waterPtc.emissionRate = 0;

                    nose1.SetActive(true);
                    nose2.SetActive(false);
                    redEye.color = new Color(1, 1, 1, 0);
                }
            }
            // State 4: a one-second cooldown before the steam resumes and another contact can
            // restart the cycle.
            if(state == 4)
            {
                if(timer > 1)
                {
                    state = 0;
                    timer = 0;

                    isDamage = false;
                    steamPtc.emissionRate = 3;
                }
            }
        }
    }

    /// <summary>
    /// Stay rather than Enter, so a balloon still touching after the cooldown triggers the cycle
    /// again at once.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("balloon") && !isDamage)
        {
            isDamage = true;
            timer = 0;
            state = 0;

            StartCoroutine("RedEyeChange");
        }
    }

    /// <summary>
    /// Alpha follows the local timer, so the eye fades in over one second of unpaused time and
    /// holds its value during a time stop.
    /// </summary>
    private IEnumerator RedEyeChange()
    {
        float timer = 0;

        while(timer < 1)
        {
            if (!isTimeStop)
                timer += Time.deltaTime;

            redEye.color = new Color(1, 1, 1, timer);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Cross-fades through end_water in order, 0.15 s per pair: the current sprite fades from 1 to
    /// 0 while the next fades in (6.66 is about 1/0.15). It ends with the last sprite shown, about
    /// 0.3 s for three sprites.
    /// </summary>
    private IEnumerator SpriteChange1()
    {
        bool bBreak = true;
        float timer = 0;
        int idx = 0;

        for (int a = 0; a < end_water.Length; a++)
        {
            end_water[a].color = new Color(1, 1, 1, 0);
        }

        while (bBreak)
        {
            if (!isTimeStop)
                timer += Time.deltaTime;

            end_water[idx].color = new Color(1, 1, 1, (0.15f - timer) * 6.66f);
            end_water[idx + 1].color = new Color(1, 1, 1, (timer) * 6.66f);

            if (timer > 0.15f)
            {
                if (idx < end_water.Length - 2)
                {
                    idx++;
                    timer = 0;
                }
                else
                {
                    bBreak = false;
                }
            }

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Loops until state 2 stops it. |sin| and |cos| of timer*450 degrees trade visibility between
    /// sprites 1 and 2, repeating every 0.4 s.
    /// </summary>
    private IEnumerator SpriteChange2()
    {
        bool bBreak = true;
        float timer = 0;

        while (bBreak)
        {
            if (!isTimeStop)
                timer += Time.deltaTime;

            end_water[2].color = new Color(1, 1, 1, Mathf.Abs(Mathf.Sin(timer * 5 * 90 * Mathf.Deg2Rad)));
            end_water[1].color = new Color(1, 1, 1, Mathf.Abs(Mathf.Cos(timer * 5 * 90 * Mathf.Deg2Rad)));

            yield return new WaitForEndOfFrame();
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if (b)
        {
            steamPtc.playbackSpeed = 0;
            waterPtc.playbackSpeed = 0;
            waterScale.enabled = false;
            wavePosition.enabled = false;
        }
        else
        {
            steamPtc.playbackSpeed = 1;
            waterPtc.playbackSpeed = 1;
            // Only the spray stage runs the tween, so resuming in any other state leaves it off.
            waterScale.enabled = isDamage && state == 2;
            wavePosition.enabled = true;
        }
    }
}
