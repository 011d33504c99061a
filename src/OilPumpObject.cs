/*
 * Emits a smoke puff every 2 s from the spawner position, offset randomly by up to one unit on
 * each axis, but only while the level has started. Three SmokeObject instances are built in Init
 * by cycling through the smoke prefabs, then reused in turn. Either a GameController or an
 * InfinityFlyGameController on the GameController-tagged object can supply the isStart flag.
 */
using UnityEngine;
using System.Collections;

public class OilPumpObject : ObjectController {

    public GameObject spawner;

    public GameObject[] smoke;

    int smokeIndex;

    Animation ani;

    InfinityFlyGameController mcore;

    System.Collections.Generic.List<GameObject> smokes = new System.Collections.Generic.List<GameObject>();

    bool isPlay = true;

    /// <summary>
    /// The pooled smokes live under the Effects object, not under the pump, so they are destroyed
    /// here together with it.
    /// </summary>
    void OnDestroy() {

        for (int i = 0; i < smokes.Count; i++){

            Destroy(smokes[i]);
        }

        smokes.Clear();
    }

    public override void Init() {

        objectName = "OilPump";

        isDamage = false;

        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        mcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>();

        // With two prefabs, the three instances use prefabs 0, 1 and 0.
        for (int i = 0; i < 3; i++) {

            GameObject go = Instantiate(smoke[i % smoke.Length]);

            go.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;

            go.SetActive(false);

            go.GetComponent<SmokeObject>().Init();

            smokes.Add(go);
        }

        ani = GetComponentInChildren<Animation>();

        isPlay = true;

        StartCoroutine("SmokeCreate");
    }
    
    public override void TimeStop(bool b) {

        isTimeStop = b;

        if (b) {

            ani.Stop();

            // Clearing this lets the emitter loop exit at its next check.
            isPlay = false;
        }
        else {

            ani.Play();

            isPlay = true;

            // Stopping before starting keeps a single emitter running. The new one begins with its
            // own random 0–2 s delay.
            StopCoroutine("SmokeCreate");

            StartCoroutine("SmokeCreate");
        }
    }


    IEnumerator SmokeCreate() {

        yield return new WaitForSeconds(Random.Range(0.0f,2.0f));

        while (isPlay) {

            if ((gamecore!=null && gamecore.isStart) || (mcore!=null && mcore.isStart)) {

                Vector3 pos = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), 0);

                GameObject obj = smokes[Mathf.Clamp(smokeIndex, 0, smokes.Count)];

                if (obj != null) {

                    obj.transform.position = spawner.transform.position + pos;

                    obj.GetComponent<SmokeObject>().Play();
                }

                smokeIndex++;

                if (smokeIndex >= smokes.Count) {
                    smokeIndex = 0;
                }
            }

            yield return new WaitForSeconds(2.0f);
        }
    }
}
