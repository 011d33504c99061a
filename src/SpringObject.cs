/*
 * Runs a repeating eruption cycle for a spring. A balloon in the trigger arms it, and Update steps
 * a timer-driven state from steam through the water column rising, pulsing and collapsing, then
 * back to steam. OnTriggerStay2D only arms the cycle; Update makes every state change, and two
 * coroutines cross-fade the end_water sprites during it. isTimeStop freezes the timer in Update
 * and in both coroutines, while TimeStop also halts the particles and tweens, so the effect pauses
 * in place.
 */
using UnityEngine;

public class SpringObject : ObjectController
{
    [SerializeField]
    GameObject water;
    [SerializeField]
    GameObject water2;
    [SerializeField]
    SpriteRenderer[] end_water;

    /// <summary>
    /// Full Y scale of water2 as authored, read once in Init before water2 is collapsed to zero;
    /// the rise, the pulse and the fall all scale from it.
    /// </summary>
    float scaleY;

    [SerializeField]
    TweenScale waterScale;
    [SerializeField]
    TweenPosition wavePosition;

    [SerializeField]
    ParticleSystem steamPtc;
    [SerializeField]
    ParticleSystem waterPtc;

    DamageObject[] damageObjs;

    /// <summary>
    /// Cycle phase: 0 waits 1 s, 1 raises the water, 2 pulses for 5 s, 3 lowers the water, 4 cools
    /// for 1 s; timer is reset at every change.
    /// </summary>
    int state;
    float timer;

    public override void Init()
    {
        objectName = "Spring";

        isDamage= false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        scaleY = water2.transform.localScale.y;
        // The pulse tween swings between full height and 95% of it, e.g. scaleY 2 gives from 2 to
        // 1.9.
        waterScale.from = new Vector3(1, scaleY, 1);
        waterScale.to = new Vector3(1, scaleY - (scaleY * 0.05f), 1);
        
        damageObjs = gameObject.GetComponentsInChildren<DamageObject>();
        for(int i = 0;i < damageObjs.Length;i++)
        {
            damageObjs[i].Init();
        }

        // The column starts flat and hidden, so the first eruption grows it from zero.
        water2.transform.localScale = new Vector3(1, 0, 1);
        water.SetActive(false);
    }

    void Update()
    {
        if (isTimeStop)
            return;

        if(isDamage)
        {
            timer += Time.deltaTime;

            // After a 1 s delay the steam stops, the column appears at zero height and the sprite
            // cross-fade starts.
            if (state == 0 && timer > 1f)
            {
                state = 1;

                timer = 0;

                steamPtc.emissionRate = 0;
                water.SetActive(true);
                water2.transform.localScale = new Vector3(1, 0, 1);

                StartCoroutine("SpriteChange1");
            }

            if(state == 1)
            {
                // timer*2.5 reaches 1 at 0.4 s, so the sine term eases from 0 up to 1 and the
                // column hits scaleY just as this phase ends.
                if(timer < 0.4f)
                    water2.transform.localScale = new Vector3(1, scaleY * Mathf.Sin(timer * 2.5f * 90 * Const.Deg2Rad), 1);
                else
                {
                    state = 2;
                    timer = 0;

                    // Restarts the pulse tween from its start for each eruption.
                    waterScale.ResetToBeginning();
                    waterScale.PlayForward();

                    waterPtc.emissionRate = 10;

                    StartCoroutine("SpriteChange2");
                }
            }

            // After 5 s of pulsing the flicker coroutine is stopped and only end_water[0] is left
            // visible.
            if (state == 2 && timer > 5f)
            {
                state = 3;
                timer = 0;

                waterScale.enabled = false;

                end_water[2].color = new Color(1f, 1f, 1f, 0);

                end_water[1].color = new Color(1f, 1f, 1f, 0);

                end_water[0].color = new Color(1f, 1f, 1f, 1);

                StopCoroutine("SpriteChange2");
            }
            
            if(state == 3)
            {
                // Linear fall: at timer 0.2 the height is scaleY*0.5, reaching 0 at 0.4 s.
                if(timer < 0.4f)
                    water2.transform.localScale = new Vector3(1, scaleY * (1 - timer * 2.5f), 1);
                else
                {
                    state = 4;
                    timer = 0;

                    water.SetActive(false);
                    waterPtc.emissionRate = 0;
                }
            }

            // After one more second the spring goes back to steaming and a balloon can arm it
            // again.
            if(state == 4 && timer > 1f)
            {
                state = 0;
                timer = 0;
                isDamage = false;
                steamPtc.emissionRate = 3f;
            }
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if(col.gameObject.tag.Equals("balloon"))
        {
            // Arms the cycle only when idle, so a balloon that stays in the trigger does not
            // restart an eruption in progress but starts the next one once it ends.
            if(!isDamage)
            {
                isDamage = true;
                timer = 0;
                state = 0;
            }
        }
    }
    
    /// <summary>
    /// Hides every end_water sprite, then walks the pairs idx and idx+1, fading one out and the
    /// next in over 0.15 s each, so it needs at least two entries and ends with the last sprite
    /// fully shown.
    /// </summary>
    System.Collections.IEnumerator SpriteChange1()
    {
        bool b = true;
        float t = 0;
        int idx = 0;

        for (int i = 0; i < end_water.Length; i++)
        {
            end_water[i].color = new Color(1f, 1f, 1f, 0);
        }

        while (b)
        {
            if(!isTimeStop)
                t += Time.deltaTime;

            // 6.66 is about 1/0.15, so alpha runs between 0 and 1 over each 0.15 s step; e.g. at t
            // 0.075 both sprites sit near 0.5.
            end_water[idx].color = new Color(1f, 1f, 1f, (0.15f - t) * 6.66f);
            end_water[idx + 1].color = new Color(1f, 1f, 1f, t * 6.66f);

            if(t > 0.15f)
            {
                if(idx < end_water.Length - 2)
                {
                    idx++;
                    t = 0;
                }
                else
                {
                    b = false;
                }
            }

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Runs until state 3 stops it. It alternates end_water[2] and [1] with |sin| and |cos|, so
    /// their alphas trade off, repeating every 0.4 s. Needs at least three entries.
    /// </summary>
    System.Collections.IEnumerator SpriteChange2()
    {
        bool b = true;
        float t = 0;

        while (b)
        {
            if (!isTimeStop)
                t += Time.deltaTime;

            end_water[2].color = new Color(1f, 1f, 1f, Mathf.Abs(Mathf.Sin(t * 5 * 90 * Const.Deg2Rad)));

            end_water[1].color = new Color(1f, 1f, 1f, Mathf.Abs(Mathf.Cos(t * 5 * 90 * Const.Deg2Rad)));
            
            yield return new WaitForEndOfFrame();
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if(b)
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

            // The pulse tween is turned back on only before state 3; from state 3 on Update has
            // switched it off and it must stay off.
            if (state < 3)
                waterScale.enabled = true;

            wavePosition.enabled = true;
        }
    }
}
