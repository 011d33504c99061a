/*
 * A dark cloud that drifts along a TweenPosition and, depending on its type, either drops rain at
 * a fixed interval or strikes lightning at random intervals, reusing effect objects pooled under
 * the "Effects" object. Init aims the tween from the current local position to that position plus
 * moveAdd and leaves it disabled until the game starts. It then builds a pool of 10 rain or 5
 * lightning objects. Rain runs in the RainCreate coroutine. Lightning runs in Update, which
 * flashes the yellow overlay during the last second before each strike. listIndex walks the pool
 * round-robin for both types.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class CloudDarkObject : ObjectController {
    public enum CloudType {
        TYPE_RAIN,
        TYPE_LIGHTNING,
    }
    public CloudType type;

    public GameObject dark;
    public GameObject yellow;
    public GameObject spawner;
    public GameObject rain;
    public GameObject lightning;
    public Vector3 moveAdd;
    public float moveTime;
    public float rainIntervalTime = 1.3f;
    public float lightningIntervalMin = 4f;
    public float lightningIntervalMax = 7f;

    /// <summary>
    /// The same component that TimeStop fetches with GetComponent, so pausing there pauses this
    /// tween.
    /// </summary>
    private TweenPosition tp;

    private List<GameObject> objectList = new List<GameObject>();
    private int listIndex = 0;
    private float timer = 0f;
    /// <summary>
    /// Seconds between lightning strikes, re-rolled from the interval range after each strike.
    /// </summary>
    private float idleTime = 0;
    /// <summary>
    /// Ensures the warning flash starts only once per strike cycle.
    /// </summary>
    private bool lightOn = false;

    void Update() {

        if (!gamecore.isStart) {
            return;
        }

        // Only the lightning type does work in Update; rain is driven by the coroutine.
        if (type == CloudType.TYPE_LIGHTNING) {
            if (isTimeStop) {
                return;
            }
            // The tween starts moving on the first frame after the game has started.
            if (!tp.enabled) {
                tp.enabled = true;
            }
            timer += Time.deltaTime;
            // On a strike, the timer resets, the next interval is rolled, the overlay is shown
            // fully opaque, and LightOff hides it 0.6 s later.
            if (timer > idleTime) {
                timer = 0f;
                idleTime = Random.Range(lightningIntervalMin, lightningIntervalMax);
                lightOn = false;
                yellow.GetComponent<TweenAlpha>().enabled = false;
                yellow.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                StartCoroutine("LightOff");

                if (objectList[listIndex] != null) {
                    LightningObject lo = objectList[listIndex].GetComponent<LightningObject>();
                    lo.transform.position = spawner.transform.position;
                    lo.Play();
                }
                listIndex++;
                if (listIndex >= objectList.Count) {
                    listIndex = 0;
                }
            } else if (timer > idleTime - 1f && timer < idleTime){
                if (!lightOn) {
                    lightOn = true;
                    yellow.SetActive(true);
                    yellow.GetComponent<TweenAlpha>().PlayForward();
                }
            }
        }
    }

    public override void Init() {

        isDamage = false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        tp = GetComponent<TweenPosition>();
        tp.from = transform.localPosition;
        tp.to = transform.localPosition + moveAdd;
		tp.duration = moveTime;
		// Rewinding and playing before disabling leaves the cloud at the start position. It does
		// not move until Update or RainCreate enables the tween after the game starts.
		tp.ResetToBeginning();
        tp.PlayForward();
        tp.enabled = false;

        yellow.SetActive(false);

        if (type == CloudType.TYPE_RAIN) {
            objectName = "CloudDark";
            dark.SetActive(false);
            for (int i = 0; i < 10; i++) {
                GameObject obj = Instantiate(rain);
                obj.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
                obj.SetActive(false);
                obj.GetComponent<RainObject>().Init();
                objectList.Add(obj);
            }
            StartCoroutine("RainCreate");
        } else if (type == CloudType.TYPE_LIGHTNING) {
            objectName = "CloudLightning";
            dark.SetActive(true);
            idleTime = Random.Range(lightningIntervalMin, lightningIntervalMax);
            for (int i = 0; i < 5; i++) {
                GameObject obj = Instantiate(lightning);
                obj.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
                obj.SetActive(false);
                obj.GetComponent<LightningObject>().Init();
                objectList.Add(obj);
            }
        } 
    }

    public override void TimeStop(bool b) {
        isTimeStop = b;
        if (b) {
            GetComponent<TweenPosition>().enabled = false;
            if (type == CloudType.TYPE_LIGHTNING) {
                lightOn = false;
                yellow.GetComponent<TweenAlpha>().enabled = false;
            } else {
                // Lightning needs no coroutine stop here because Update checks isTimeStop itself.
                // A restarted RainCreate keeps listIndex.
                StopCoroutine("RainCreate");
            }
        } else {
            GetComponent<TweenPosition>().enabled = true;
            if (type == CloudType.TYPE_RAIN) {
                StartCoroutine("RainCreate");
            }
        }
    }

    private IEnumerator RainCreate() {

        while (!gamecore.isStart) {
            yield return new WaitForEndOfFrame();
        }

        if (!tp.enabled) {
            tp.enabled = true;
        }

        while (true) {

            // Waiting before each drop means the first drop comes one interval after the game
            // starts.
            yield return new WaitForSeconds(rainIntervalTime);

            if (objectList[listIndex] != null) {
                RainObject rain = objectList[listIndex].GetComponent<RainObject>();
                // A slot still in use is skipped, but the index still advances, so the next slot
                // is tried one interval later.
                if (rain.alive) {
                    yield return null;
                } else {
                    rain.transform.position = spawner.transform.position;
                    rain.Play();
                }
            }
            listIndex++;
            if (listIndex >= objectList.Count) {
                listIndex = 0;
            }
        }
    }

    /// <summary>
    /// Hides the strike overlay 0.6 s after Update shows it.
    /// </summary>
    private IEnumerator LightOff() {
        yield return new WaitForSeconds(0.6f);
        yellow.SetActive(false);
    }

}
