/*
 * Spawns a skull smoke object as a child at random intervals of 8 to 15 seconds, for as long as
 * the coroutine runs. Time counts only while not time-stopped, and Init restarts the cycle.
 */
using System.Collections;
using UnityEngine;

public class HalloDeathPortObject : ObjectController
{

    HalloGameController hcore;
    [SerializeField] GameObject skullsmoke;
    GameObject skull;
    
	public override void Init()
	{
		objectName = "DeathPort";
        isDamage = true;
		isTimeStop = false;

        hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();

        // skull holds only the most recently spawned instance, so only that one is removed.
        if(skull != null)
            Destroy(skull);

        // Stopping first keeps repeated Init calls from running two spawn loops.
        StopAllCoroutines();
        StartCoroutine("SkullDirtEvent");
	}

    IEnumerator SkullDirtEvent()
    {
        bool isCoroutine = true;
        float timer = 0;
        float maxTime = UnityEngine.Random.Range(8f, 15f);

        while (isCoroutine)
        {
            if (!isTimeStop)
            {
                timer += Time.deltaTime;
            }
            
            yield return new WaitForEndOfFrame();

            if(timer > maxTime)
            {
                Debug.Log("skull create");
                timer = 0;
                maxTime = UnityEngine.Random.Range(8f, 15f);

                // Init runs on the clone before it is parented and activated.
                skull = GameObject.Instantiate(skullsmoke);
                skull.GetComponent<HalloSkullCloudObject>().Init();
                skull.transform.parent = transform;
                skull.SetActive(true);
            }

        }
    }

	public override void TimeStop(bool b) {
		isTimeStop = b;
	}
}
