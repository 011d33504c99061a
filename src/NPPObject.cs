/*
 * Spawns a skull smoke object after a random interval between skullTimeMin and skullTimeMax
 * seconds. Each new object is parented under the next entry of points, in round-robin order. The
 * countdown only advances while isTimeStop is false, which is all that TimeStop changes.
 */
using UnityEngine;
using System.Collections;

public class NPPObject : ObjectController {

    [SerializeField]
    private GameObject skullsmoke;

    private GameObject skull;

    [SerializeField]
    private GameObject[] points;

    public float skullTimeMin = 8.0f;

    public float skullTimeMax = 15.0f;

    public override void Init() {

        objectName = "NPP";

        isDamage = true;

        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        StartCoroutine("SkullDirtEvent");
    }

    IEnumerator SkullDirtEvent() {

        bool b = true;

        float timer = 0;

        float maxTime = Random.Range(skullTimeMin, skullTimeMax);

        int idx = 0;

        while (b) {

            if(!isTimeStop)
            {
                timer += Time.deltaTime;
            }

            yield return new WaitForEndOfFrame();

            // Checked after the frame wait. On expiry a new interval is drawn, 8–15 s with the
            // defaults.
            if (timer > maxTime) {

                timer = 0;

                maxTime = Random.Range(skullTimeMin, skullTimeMax);

                skull = Instantiate(skullsmoke) as GameObject;

                skull.GetComponent<SkullSmokeObject>().Init();

                skull.transform.parent = points[idx].transform;
                
                skull.SetActive(true);

                idx++;

                if (idx >= points.Length) idx = 0;
            }
        }
    }

    /// <summary>
    /// Destroys whatever object is passed in.
    /// </summary>
    public void TweenFinish(GameObject go) {
        Destroy(go);
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if (b) {
        }
    }
}
