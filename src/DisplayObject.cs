/*
 * Cycles a three-panel display between picture sequences and noise. Init starts TypeIdle, which
 * hides every sprite and plays the noise fades. After 5 seconds, and then at random 10–25 second
 * intervals, Update stops the running coroutine and starts Type1 or Type2 with even odds.
 * displayObject keeps the sprite shown on each panel so the next step can hide it. Update ignores
 * isTimeStop, so the switching continues during a time stop.
 */
using UnityEngine;
using System.Collections;

public class DisplayObject : ObjectController {
    

    private enum DisplayType {
		TYPE_IDLE,
		TYPE1,
		TYPE2
	}

	private DisplayType _type;


	[SerializeField]
	private SpriteRenderer[] sprites_display1;
	[SerializeField]
	private SpriteRenderer[] sprites_display2;
	[SerializeField]
	private SpriteRenderer[] sprites_display3;

	[SerializeField]
	private GameObject[] noise_list1;
    [SerializeField]
    private GameObject[] noise_list2;

    /// <summary>
    /// Slot k holds the sprite currently shown on panel k. It is null until a sequence first fills
    /// it.
    /// </summary>
    private GameObject[] displayObject = new GameObject[3];

    private float timer = 0;
    private float maxTime;

    public override void Init() {
        objectName = "BigTree";
        isDamage = false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        _type = DisplayType.TYPE_IDLE;
        StartCoroutine("TypeIdle");

        maxTime = 5;

    }

    void Update() {
        timer += Time.deltaTime;

        if (timer > maxTime) {
            timer = 0;
            maxTime = Random.Range(10f, 25f);
            // The integer Random.Range excludes 100, so a is 0 for 50 of the 100 values and 1 for
            // the other 50.
            int a = Random.Range(0, 100) % 2;
            if (a == 0)
            {
                // Stopping all coroutines first keeps two sequences from driving the same panels
                // at once.
                StopAllCoroutines();
                StartCoroutine("Type1");
            }
            else if (a == 1) {
                StopAllCoroutines();
                StartCoroutine("Type2");
            }
        }
    }

    

    IEnumerator TypeIdle() {
        for (int i = 0; i < sprites_display1.Length; i++) {
            sprites_display1[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < sprites_display2.Length; i++) {
            sprites_display2[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < sprites_display3.Length; i++) {
            sprites_display3[i].gameObject.SetActive(false);
        }

        // Sprites that the last sequence left in displayObject are shown again. Right after Init
        // every slot is null, so nothing is shown.
        for (int i = 0; i < displayObject.Length; i++) {
            if (displayObject[i] != null) {
                displayObject[i].SetActive(true);
            }
        }
        for (int i = 0; i < noise_list1.Length; i++) {
            noise_list1[i].SetActive(true);
            noise_list1[i].GetComponent<TweenAlpha>().PlayForward();
        }
        for (int i = 0; i < noise_list2.Length; i++) {
            noise_list2[i].SetActive(true);
            noise_list2[i].GetComponent<TweenAlpha>().PlayForward();
        }

        yield break;
    }


    /// <summary>
    /// Fills the panels one after another, 0.2 seconds apart, with picture idx from each set. It
    /// holds for 5 seconds, then moves every panel to the next picture. Because idx wraps at 4,
    /// each sprite array needs at least four entries and noise_list1 at least three.
    /// </summary>
    IEnumerator Type1() {
        int idx = 0;
        bool b = true;
        while (b) {
            if (displayObject[0] != null)
            {
                displayObject[0].SetActive(false);
            }
            noise_list1[0].SetActive(false);

            displayObject[0] = sprites_display1[idx].gameObject;
            displayObject[0].SetActive(true);
            yield return new WaitForSeconds(0.2f);

            if (displayObject[1] != null)
            {
                displayObject[1].SetActive(false);
            }
            noise_list1[1].SetActive(false);
            displayObject[1] = sprites_display2[idx].gameObject;
            displayObject[1].SetActive(true);
            yield return new WaitForSeconds(0.2f);

            if (displayObject[2] != null)
            {
                displayObject[2].SetActive(false);
            }
            noise_list1[2].SetActive(false);
            displayObject[2] = sprites_display3[idx].gameObject;
            displayObject[2].SetActive(true);
            yield return new WaitForSeconds(5);

            idx++;
            idx %= 4;
        }
    }
    /// <summary>
    /// Every 2 seconds one panel, rotating 0, 1, 2, shows its noise object while the others show
    /// pictures. idx advances after every panel, so the panels show different indices. On the first
    /// pass panel 0 is noise, panel 1 shows index 1 and panel 2 shows index 2. On the second pass
    /// panel 0 shows index 3, panel 1 is noise and panel 2 shows index 1.
    /// </summary>
    IEnumerator Type2() {
        int idx = 0;
        int noiseIdx = 0;
        bool b = true;
        while (b) {
            if (displayObject[0] != null)
            {
                displayObject[0].SetActive(false);
            }

            if (noiseIdx == 0) {
                noise_list1[0].SetActive(true);
            } else {
                noise_list1[0].SetActive(false);
                displayObject[0] = sprites_display1[idx].gameObject;
                displayObject[0].SetActive(true);
            }
            idx++;
            idx %= 4;

            if (displayObject[1] != null)
            {
                displayObject[1].SetActive(false);
            }

            if (noiseIdx == 1) {
                noise_list1[1].SetActive(true);
            }
            else {
                noise_list1[1].SetActive(false);
                displayObject[1] = sprites_display2[idx].gameObject;
                displayObject[1].SetActive(true);
            }
            idx++;
            idx %= 4;

            if (displayObject[2] != null)
            {
                displayObject[2].SetActive(false);
            }

            if (noiseIdx == 2) {
                noise_list1[2].SetActive(true);
            } else {
                noise_list1[2].SetActive(false);
                displayObject[2] = sprites_display3[idx].gameObject;
                displayObject[2].SetActive(true);
            }
            idx++;
            idx %= 4;

            yield return new WaitForSeconds(2);

            noiseIdx++;
            noiseIdx %= 3;
        }
    }

    /// <summary>
    /// Only records the flag; the display keeps running.
    /// </summary>
    public override void TimeStop(bool b)
    {
        isTimeStop = b;
        if (b)
        {
        }
    }
}
