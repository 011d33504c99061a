/*
 * Plays a flooding cycle when a balloon touches the manhole. After a half-second pause the cover
 * pops off with an upward impulse and a spin, and mud appears. The water column then grows, sprays
 * for five seconds and shrinks. One second later the cover and mud reset. Update advances this
 * through the shared state and timer fields, while coroutines cross-fade and flicker the end_water
 * sprites. TimeStop freezes the particles, the tweens, the water's area effector and the cover's
 * physics, and on resume restores them according to the current state.
 */
using UnityEngine;
using System.Collections;

public class ManholeCoverObject : ObjectController
{
    [SerializeField] private GameObject cover1;
    [SerializeField] private GameObject cover2;
    [SerializeField] private GameObject mudObject;

    [SerializeField] private GameObject water;
    [SerializeField] private SpriteRenderer[] end_water;

    [SerializeField] private TweenScale waterScale;
    [SerializeField] private TweenPosition wavePosition;
    [SerializeField] private ParticleSystem waterPtc;

    [SerializeField]
    private DamageObject[] damageObjs;

    private float scaleY;
    private int state;
    private float timer;

    public override void Init()
    {
        objectName = "ManholeCover";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        cover1.SetActive(true);
        cover2.SetActive(false);
        mudObject.SetActive(false);

        cover2.GetComponent<DamageObject>().Init();
        water.GetComponent<DamageObject>().Init();

        // The full height must be read before the water is flattened, since the grow and shrink
        // steps scale against scaleY.
        scaleY = water.transform.localScale.y;
        water.transform.localScale = new Vector3(1, 0, 1);
        waterScale.from = new Vector3(1, scaleY, 1);
        waterScale.to = new Vector3(1, scaleY - scaleY * 0.05f, 1);

        for (var a = 0; a < damageObjs.Length; a++)
        {
            damageObjs[a].Init();
        }
    }

    private void Update()
    {
        if (isTimeStop) return;

        if (isDamage)
        {
            timer += Time.deltaTime;

            // State 0: after 0.5 s the closed cover is swapped for the loose one. An upward
            // impulse of 5 launches the loose cover while its rotation tween spins it.
            if (state == 0)
            {
                if (timer > 0.5f)
                {
                    state = 1;
                    timer = 0;

                    water.transform.localScale = new Vector3(1, 0, 1);

                    cover1.SetActive(false);

                    cover2.SetActive(true);
                    cover2.GetComponent<TweenRotation>().enabled = true;
                    cover2.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 5, ForceMode2D.Impulse);

                    mudObject.SetActive(true);

                    StartCoroutine("SpriteChange1");
                }
            }
            // State 1: quarter-sine growth over 0.4 s; at 0.2 s the height is about 0.71 of
            // scaleY.
            if (state == 1)
            {
                if (timer < 0.4f)
                {
                    water.transform.localScale = new Vector3(1, scaleY * Mathf.Sin(timer * 2.5f * 90 * Mathf.Deg2Rad), 1);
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
            // State 2: after five seconds the spin and flicker stop. Only the first end_water
            // sprite remains, at 180/255, which this class uses as full visibility throughout.
            if (state == 2)
            {
                if (timer > 5)
                {
                    state = 3;
                    timer = 0;

                    waterScale.enabled = false;
                    cover2.GetComponent<TweenRotation>().enabled = false;

                    end_water[2].color = new Color(1, 1, 1, 0);
                    end_water[1].color = new Color(1, 1, 1, 0);
                    end_water[0].color = new Color(1, 1, 1, 180 / 255.0f);

                    StopCoroutine("SpriteChange2");
                }
            }
            // State 3: linear shrink over 0.4 s. The last frame before 0.4 s still leaves some
            // height, so the else branch forces the height to exactly zero.
            if (state == 3)
            {
                if (timer < 0.4f)
                {
                    water.transform.localScale = new Vector3(1, scaleY * (1 - timer * 2.5f), 1);
                }
                else
                {
                    state = 4;
                    timer = 0;

                    water.transform.localScale = new Vector3(1, 0, 1);
                    waterPtc.emissionRate = 0;
                }
            }
            // State 4: after one second the cover goes back to local (0, 0.3, 0) with no rotation
            // and the mud is hidden, so the next contact starts from the closed look.
            if (state == 4)
            {
                if (timer > 1)
                {
                    state = 0;
                    timer = 0;

                    isDamage = false;

                    cover1.SetActive(true);
                    cover2.SetActive(false);
                    cover2.transform.localPosition = new Vector3(0, 0.3f, 0);
                    cover2.transform.localEulerAngles = Vector3.zero;

                    mudObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Stay, not Enter, so a balloon still in contact restarts the cycle as soon as state 4 clears
    /// isDamage.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("balloon") && !isDamage)
        {
            isDamage = true;
            timer = 0;
            state = 0;
        }
    }

    /// <summary>
    /// The same 0.15 s cross-fade chain, with full alpha scaled to 180/255. At timer 0.075 both
    /// sprites of the pair sit near 90/255. The chain ends with the last sprite shown and needs at
    /// least two entries.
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

            end_water[idx].color = new Color(1, 1, 1, (0.15f - timer) * (180 / 255.0f) * 6.6666665f);
            end_water[idx + 1].color = new Color(1, 1, 1, (timer) * (180 / 255.0f) * 6.6666665f);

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
    /// Runs until state 2 stops it. Subtracting 75/255 caps the peak alpha at 180/255 and pushes
    /// the low part of each 0.4 s swing below zero.
    /// </summary>
    private IEnumerator SpriteChange2()
    {
        bool bBreak = true;
        float timer = 0;

        while (bBreak)
        {
            if (!isTimeStop)
                timer += Time.deltaTime;

            end_water[2].color = new Color(1, 1, 1, Mathf.Abs(Mathf.Sin(timer * 5 * 90 * Mathf.Deg2Rad)) - (75 / 255.0f));
            end_water[1].color = new Color(1, 1, 1, Mathf.Abs(Mathf.Cos(timer * 5 * 90 * Mathf.Deg2Rad)) - (75 / 255.0f));

            yield return new WaitForEndOfFrame();
        }
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if (b)
        {
            waterPtc.playbackSpeed = 0;
            waterScale.enabled = false;
            wavePosition.enabled = false;
            // Disabling the effector and making the cover kinematic holds both the water's push
            // and the flying cover in place during the pause.
            water.GetComponent<AreaEffector2D>().enabled = false;
            cover2.GetComponent<Rigidbody2D>().isKinematic = true;
            cover2.GetComponent<TweenRotation>().enabled = false;
        }
        else
        {
            waterPtc.playbackSpeed = 1;
            wavePosition.enabled = true;
            water.GetComponent<AreaEffector2D>().enabled = true;
            cover2.GetComponent<Rigidbody2D>().isKinematic = false;
            // In states 0 to 2 the scale tween and the cover spin restart; from state 3 on the
            // spray is over and they stay off.
            if (state < 3)
            {
                waterScale.enabled = true;
                cover2.GetComponent<TweenRotation>().enabled = true;
            }
        }
    }
}
