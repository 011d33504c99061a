/*
 * A row of fir sprites that share one tint. Init picks the tint at random from color, and the
 * ChangeColor coroutine cross-fades it to another random entry every turmTime seconds. The
 * particle start color follows the tint at half alpha. When a balloon enters the trigger,
 * FirAnimation plays each fir's Animation in list order, 0.2 s apart. Both coroutines stop
 * counting time while isTimeStop is set, and TimeStop also disables the fir animations and sets
 * particle playback speed to zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;


public class ColorTreeObject : ObjectController {
    [SerializeField]
    private List<GameObject> firs = new List<GameObject>();
    [SerializeField]
    private ParticleSystem particle = null;
    [SerializeField]
    private Color[] color;
    /// <summary>
    /// Blocks a new wave of fir animations until the current one has finished.
    /// </summary>
    private bool isEvent = false;
	[SerializeField]
	private float turmTime = 5f;
	[SerializeField]
	private float changeTime = 2f;

    public override void Init() {

        objectName = "Fir";
        isEvent = false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();	

        int c = Random.Range(0, color.Length);
        for (int i = 0; i < firs.Count; i++) {
            if (firs[i] != null) {
                firs[i].GetComponent<SpriteRenderer>().color = color[c];
            }
        }
        if (particle != null)
        particle.startColor = new Color(color[c].r, color[c].g, color[c].b, 0.5f);
        StartCoroutine("ChangeColor");
    }

    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag.Equals("balloon")) {
            if (!isEvent) {
                isEvent = true;
                StartCoroutine("FirAnimation");
                if (particle != null)
                    particle.Play();
            }
        }
    }

    IEnumerator FirAnimation() {
        bool b = true;
        float timer = 0f;
        int idx = 0;
        // Starts at firs[0], so the list needs at least one entry.
        if (firs[idx].GetComponent<Animation>() != null) {
            firs[idx].GetComponent<Animation>().Play();
        }

        while (b) {
            yield return new WaitForEndOfFrame();
            if (!isTimeStop) {
                timer += Time.deltaTime;
                if (timer > 0.2f) {
                    timer = 0f;
                    // With 4 firs, the last one starts 0.6 s after the first and the loop exits
                    // 0.2 s later.
                    if (idx < firs.Count - 1) {
                        idx++;
                        if (firs[idx].GetComponent<Animation>() != null) {
                            firs[idx].GetComponent<Animation>().Play();
                        }
                    } else {
                        b = false;
                    }
                }
            }
        }
        isEvent = false;
    }

    IEnumerator ChangeColor() {
        bool b = true;
        bool isChange = false;
        float timer = 0f;
        int newIdx = 0;
        Color c = Color.white;
        Color prevC = Color.white;

        while (b) {

            // Time is added before the yield, so each check uses the previous frame's delta.
            if (!isTimeStop) {
                timer += Time.deltaTime;
            }

            yield return new WaitForEndOfFrame();

            if (!isChange) {

                if (timer > turmTime) {
                    timer = 0f;
                    isChange = true;
                    newIdx = Random.Range(0, color.Length);
                    // The fade starts from the first fir's current color, which all firs share.
                    prevC = firs[0].GetComponent<SpriteRenderer>().color;
                }
            }

            if (isChange) {

                // The fade fraction is timer / changeTime clamped to 0..1. With a changeTime of 2,
                // at timer 0.5 the tint is 25% of the way to the new color. Alpha stays 1.
                c = new Color(
                    Mathf.Lerp(prevC.r, color[newIdx].r, Mathf.Clamp(timer / changeTime, 0, 1)),
                    Mathf.Lerp(prevC.g, color[newIdx].g, Mathf.Clamp(timer / changeTime, 0, 1)),
                    Mathf.Lerp(prevC.b, color[newIdx].b, Mathf.Clamp(timer / changeTime, 0, 1))
                );

                for (int i = 0; i < firs.Count; i++) {
                    if (firs[i] != null) {
                        firs[i].GetComponent<SpriteRenderer>().color = c;
                    }
                }
                if (particle != null)
                particle.startColor = new Color(c.r, c.g, c.b, 0.5f);

                // The timer resets when the fade ends, so one full cycle takes turmTime plus
                // changeTime, about 7 s with the defaults.
                if (timer > changeTime) {
                    timer = 0f;
                    isChange = false;
                }
            }

        }
    }

    public override void TimeStop(bool b) {

        isTimeStop = b;

        if (b) {
            for (int i = 0; i < firs.Count; i++) {
                if (firs[i].GetComponent<Animation>() != null) {
                    firs[i].GetComponent<Animation>().enabled = false;
                }
            }
            if (particle != null)
                particle.playbackSpeed = 0f;
        } else {
            for (int i = 0; i < firs.Count; i++) {
                if (firs[i].GetComponent<Animation>() != null) {
                    firs[i].GetComponent<Animation>().enabled = true;
                }
            }
            if (particle != null)
                particle.playbackSpeed = 1f;
        }
    }

}
