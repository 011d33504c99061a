/*
 * A waste pile that lashes out cables at the balloon and puffs smoke. Init pools three smoke
 * instances under the Effects object and starts SmokeCreate, which places the next pooled smoke
 * near spawner every two seconds once the game has started. A balloon entering the trigger runs
 * CableEvent: the pile freezes, the cables shoot out and pull back, and the pile stays inert for
 * five seconds. It then recovers and rests four seconds before it can trigger again. isDamage is
 * the busy flag for that sequence, and TimeStop pauses the animations, cables, timers and smoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WasteObject : ObjectController
{
    [SerializeField]
    private Animation[] wasteAnimaions;

    [SerializeField]
    private TweenPosition[] cables;

    public GameObject spawner;

    public GameObject[] smoke;

    /// <summary>
    /// Round-robin index into smokes.
    /// </summary>
    private int smokeIndex;

    private List<GameObject> smokes = new List<GameObject>();

    /// <summary>
    /// Keeps SmokeCreate looping; TimeStop clears it to end the loop.
    /// </summary>
    private bool isPlay = true;

    public override void Init()
    {
        objectName = "Waste";
        isDamage = false;
        isTimeStop = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        for (int i = 0; i < cables.Length; i++)
        {
            // Cables start retracted, with their colliders and tweens off until CableEvent plays
            // them.
            cables[i].GetComponent<BandageObject>().Init();
            cables[i].GetComponent<PolygonCollider2D>().enabled = false;
            cables[i].enabled = false;
        }
        // Three instances are made by cycling through the prefabs: with two prefabs, the pool
        // holds prefab 0, 1, 0.
        for (int j = 0; j < 3; j++)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(smoke[j % smoke.Length]);
            gameObject.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
            gameObject.SetActive(false);
            gameObject.GetComponent<SmokeObject>().Init();
            smokes.Add(gameObject);
        }
        isPlay = true;
        StartCoroutine("SmokeCreate");
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // No reaction once the balloon is cleared or dead.
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR || gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
        {
            return;
        }
        if (col.tag.Equals("balloon") && !isDamage)
        {
            isDamage = true;
            StartCoroutine("CableEvent");
        }
    }

    private IEnumerator CableEvent()
    {
        bool b = true;
        float timer = 0f;
        // The pile's animations and colliders stop so it lies still while the cables act.
        for (int i = 0; i < wasteAnimaions.Length; i++)
        {
            wasteAnimaions[i].enabled = false;
            wasteAnimaions[i].GetComponent<PolygonCollider2D>().enabled = false;
        }
        while (b)
        {
            if (!isTimeStop)
            {
                timer += Time.deltaTime;
            }
            if (timer > 1f)
            {
                b = false;
            }
            yield return new WaitForEndOfFrame();
        }
        for (int i = 0; i < cables.Length; i++)
        {
            // Each cable gets its own random tween of 0.15 to 0.3 s, so the cables extend out of
            // step.
            cables[i].duration = UnityEngine.Random.Range(0.15f, 0.3f);
            cables[i].GetComponent<PolygonCollider2D>().enabled = true;
            cables[i].PlayForward();
        }
        b = true;
        timer = 0f;
        while (b)
        {
            if (!isTimeStop)
            {
                timer += Time.deltaTime;
            }
            if (timer > 0.5f)
            {
                b = false;
            }
            yield return new WaitForEndOfFrame();
        }
        for (int i = 0; i < cables.Length; i++)
        {
            cables[i].duration = UnityEngine.Random.Range(0.15f, 0.3f);
            cables[i].PlayReverse();
            // Cable colliders turn off on retraction unless the balloon is in hold state; in that
            // case they stay on until the recovery step.
            if (gamecore.balloon._state != BalloonController.BalloonState.STATE_HOLD)
            {
                cables[i].GetComponent<PolygonCollider2D>().enabled = false;
            }
        }
        bool offcol = false;
        b = true;
        timer = 0f;
        while (b)
        {
            if (!isTimeStop)
            {
                timer += Time.deltaTime;
            }
            // The first frame the balloon is seen held, the pile's colliders go off; offcol keeps
            // this to once per run.
            if (!offcol && gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD)
            {
                offcol = true;
                for (int j = 0; j < wasteAnimaions.Length; j++)
                {
                    wasteAnimaions[j].GetComponent<PolygonCollider2D>().enabled = false;
                }
            }
            if (timer > 5f)
            {
                b = false;
            }
            yield return new WaitForEndOfFrame();
        }
        // After five seconds the pile resumes, and every cable collider is turned off whatever the
        // hold state.
        for (int i = 0; i < wasteAnimaions.Length; i++)
        {
            wasteAnimaions[i].enabled = true;
            wasteAnimaions[i].GetComponent<PolygonCollider2D>().enabled = true;
        }
        for (int j = 0; j < cables.Length; j++)
        {
            cables[j].GetComponent<PolygonCollider2D>().enabled = false;
        }
        b = true;
        timer = 0f;
        while (b)
        {
            if (!isTimeStop)
            {
                timer += Time.deltaTime;
            }
            // A four-second rest before isDamage clears, so about 10.5 s of running time pass
            // between the trigger and the next possible one.
            if (timer > 4f)
            {
                b = false;
            }
            yield return new WaitForEndOfFrame();
        }
        isDamage = false;
        yield break;
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
            // Clearing isPlay ends SmokeCreate after its current wait.
            isPlay = false;
            for (int i = 0; i < wasteAnimaions.Length; i++)
            {
                wasteAnimaions[i].enabled = false;
            }
            // Cable tweens are frozen only while a cable sequence is running.
            if (isDamage)
            {
                for (int j = 0; j < cables.Length; j++)
                {
                    cables[j].enabled = false;
                }
            }
        }
        else
        {
            isPlay = true;
            // SmokeCreate is stopped before it is started, so resuming never runs two loops; the
            // restart begins with a new random delay of 0 to 2 s.
            StopCoroutine("SmokeCreate");
            StartCoroutine("SmokeCreate");
            for (int k = 0; k < wasteAnimaions.Length; k++)
            {
                wasteAnimaions[k].enabled = true;
            }
            if (isDamage)
            {
                for (int l = 0; l < cables.Length; l++)
                {
                    cables[l].enabled = true;
                }
            }
        }
    }

    private IEnumerator SmokeCreate()
    {
        // A random start delay of 0 to 2 s puts piles' puffs out of step.
        yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 2f));
        while (isPlay)
        {
            if (gamecore.isStart)
            {
                // Takes the pooled smokes in turn; with three in the pool, the index goes 0, 1, 2,
                // 0.
                GameObject gameObject = smokes[Mathf.Clamp(smokeIndex, 0, smokes.Count)];
                if (gameObject != null)
                {
                    // Placed within 3.5 units to either side of spawner and up to 0.5 units above
                    // it.
                    gameObject.transform.position = spawner.transform.position + new Vector3(UnityEngine.Random.Range(-3.5f, 3.5f), UnityEngine.Random.Range(0f, 0.5f), 0f);
                    gameObject.GetComponent<SmokeObject>().Play();
                }
                smokeIndex++;
                if (smokeIndex >= smokes.Count)
                {
                    smokeIndex = 0;
                }
            }
            yield return new WaitForSeconds(2f);
        }
        yield break;
    }
}
