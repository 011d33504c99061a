/*
 * Runs a one-shot mud waterfall the first time the balloon enters its trigger. Red eyes fade in,
 * then the mud column grows to its authored height, then ten pooled bubbles are fired from the
 * spawner about once a second while the end sprite cycles. StartMud runs these stages in order and
 * only then starts CreateMud and ChangeSprite. isDamage works as the "already started" latch and
 * keeps CreateMud looping. TimeStop pauses the stage loops through isTimeStop and stops or
 * restarts CreateMud by name.
 */
using UnityEngine;
using System.Collections;

public class MudWaterFallObject : ObjectController {

    [SerializeField]
    private GameObject mud;

    [SerializeField]
    private SpriteRenderer[] redEye;

    [SerializeField]
    private GameObject mouse;

    [SerializeField]
    private TweenPosition tp_mud;

    [SerializeField]
    private SpriteRenderer[] end_water;

    [SerializeField]
    private TriggerCheck trigger;

    [SerializeField]
    private GameObject spawner;

    [SerializeField]
    private GameObject mudBubble;

    /// <summary>
    /// Next pool slot CreateMud will try; wraps to 0 after the tenth bubble.
    /// </summary>
    private int listIndex;

    /// <summary>
    /// Set only once the column is fully grown, so resuming from time stop never starts bubble
    /// spawning early.
    /// </summary>
    private bool isMudFlowing;

    private TweenAlpha[] redEyeTween = new TweenAlpha[2];

    System.Collections.Generic.List<GameObject> objectList = new System.Collections.Generic.List<GameObject>();

    public override void Init() {

        objectName = "MudWaterFall";

        isDamage = false;

        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        mud.SetActive(false);

        mouse.SetActive(false);

        redEyeTween[0] = redEye[0].GetComponent<TweenAlpha>();

        redEyeTween[1] = redEye[1].GetComponent<TweenAlpha>();

        // The bubble pool is built up front under the Effects object and reused by CreateMud, so
        // nothing is instantiated while spawning.
        for (int i = 0; i < 10; i++)
        {
            GameObject mb = Instantiate(mudBubble) as GameObject;
            mb.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
            mb.SetActive(false);
            mb.GetComponent<OilObject>().Init();
            objectList.Add(mb);
        }
    }

    void Update() {

        if (isTimeStop) return;

        // Checked every unpaused frame, so the shower is reapplied for as long as the trigger
        // reports contact.
        if (trigger.isTrigger) {
            gamecore.balloon.OilShower();
        }
    }

    void OnTriggerEnter2D(Collider2D col) {

        if (col.gameObject.tag.Equals("balloon")) {
            if (!isDamage) {
                isDamage = true;
                StartCoroutine("StartMud");
            }
        }
    }

    IEnumerator StartMud() {

        bool b = true;

        float alpha = redEye[0].color.a;

        while (b) {

            if (!isTimeStop) {

                // The rendered alpha is half this counter, so starting from 0 the eyes reach 0.5
                // alpha after 0.5 s before their tweens take over.
                alpha += Time.deltaTime * 2;

                redEye[0].color = new Color(1, 1, 1, alpha * 0.5f);

                redEye[1].color = new Color(1, 1, 1, alpha * 0.5f);

                if (alpha >= 1.0f) b = false;
            }

            yield return new WaitForEndOfFrame();
        }

        if (redEyeTween[0] != null) redEyeTween[0].PlayForward();

        if (redEyeTween[1] != null) redEyeTween[1].PlayForward();

        b = true;

        float scale = 0.0f;

        // The authored Y scale becomes the grow target. Growth is height * 2 per second, so the
        // column takes about 0.5 s at any height; height 4 grows 8 units per second.
        float height = mud.transform.localScale.y;

        mud.transform.localScale = new Vector3(1, 0, 1);

        mud.SetActive(true);

        mouse.SetActive(true);

        while (b) {

            if (!isTimeStop) {

                scale += Time.deltaTime * height * 2;

                mud.transform.localScale = new Vector3(1, scale, 1);

                if (scale >= height) {

                    b = false;
                }
            }

            yield return new WaitForEndOfFrame();
        }

        isMudFlowing = true;
        StartCoroutine("CreateMud");

        StartCoroutine("ChangeSprite");
    }

    IEnumerator ChangeSprite() {

        bool b = true;

        float timer = 0.0f;

        int idx = 0;

        end_water[2].enabled = false;
        end_water[1].enabled = false;
        end_water[0].enabled = true;

        while (b) {

            if (!isTimeStop)
            {
                timer += Time.deltaTime;
            }

            // Subtracting 0.3 instead of zeroing keeps the leftover time. The index steps 0→1→2→0
            // with one renderer shown at a time, and the loop has no exit.
            if (timer > 0.3f) {

                end_water[idx].enabled = false;

                end_water[(idx + 1) % 3].enabled = true;

                timer -= 0.3f;

                idx++; idx %= 3;
            }

            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator CreateMud() {

        yield return new WaitForSeconds(1.0f);

        // After the first 1 s delay one slot is tried each second. A bubble still alive is skipped
        // after an extra frame, and the index advances either way.
        while (isDamage) {

            yield return new WaitForSeconds(1.0f);

            if (!isTimeStop) {

                if (objectList[listIndex] != null) {

                    OilObject oil = objectList[listIndex].GetComponent<OilObject>();

                    if (oil.alive) {
                        yield return null;
                    }
                    else {
                        oil.transform.position = spawner.transform.position;
                        oil.Play();
                    }
                }

                listIndex++;

                if (listIndex >= objectList.Count) {
                    listIndex = 0;
                }
            }
        }
    }

    public override void TimeStop(bool b) {

        isTimeStop = b;

        if (b) {

            // Resuming starts a fresh spawner, which waits its initial second again.
            StopCoroutine("CreateMud");

            tp_mud.enabled = false;

        }
        else {

            if (isMudFlowing)
                StartCoroutine("CreateMud");

            tp_mud.enabled = true;
        }
    }
}
