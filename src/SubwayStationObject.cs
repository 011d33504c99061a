/*
 * Runs a subway pass every 10 seconds. The train enters from bigin, stops at start, waits, then
 * speeds toward end and fires a lightning strike at each attack point it passes. Init builds one
 * LightningObject, one particle clone and one fired flag per attack point under the Effects
 * object, so all three lists share indexes with attackPoints. isDamage stays true for the whole
 * pass, so Update does not count toward the next pass until the coroutine clears it.
 */
using System.Collections.Generic;
using UnityEngine;

public class SubwayStationObject : ObjectController
{
    [SerializeField]
    GameObject subway;
    [SerializeField]
    GameObject[] attackPoints;

    [SerializeField]
    GameObject lightning;
    [SerializeField]
    ParticleSystem lightningPtc;
    /// <summary>
    /// Per-point flag, so each attack point strikes at most once per pass; reset when the pass
    /// ends.
    /// </summary>
    List<bool> isAttacks = new List<bool>();
    List<LightningObject> lightningList = new List<LightningObject>();
    List<ParticleSystem> list_particle = new List<ParticleSystem>();

    [SerializeField]
    Transform bigin;
    [SerializeField]
    Transform start;
    [SerializeField]
    Transform end;
    
    public float speed = 10f;

    float timer;

    public override void Init()
    {
        objectName = "Subway";

        isDamage = false;
        isTimeStop = false;

        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        for(int i = 0;i < attackPoints.Length;i++)
        {
            isAttacks.Add(false);

            GameObject obj = Instantiate(lightning);
            obj.transform.position = attackPoints[i].transform.position;
            obj.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
            obj.GetComponent<LightningObject>().Init();
            lightningList.Add(obj.GetComponent<LightningObject>());

            GameObject ptcObj = Instantiate(lightningPtc.gameObject);
            ptcObj.transform.position = attackPoints[i].transform.position;
            ptcObj.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
            list_particle.Add(ptcObj.GetComponent<ParticleSystem>());
        }
    }

    void Update()
    {
        if (isTimeStop)
            return;

        if (!isDamage)
        {
            timer += Time.deltaTime;

            // With isDamage false the timer runs only between passes, so a pass starts after 10 s
            // of unpaused time following the last one.
            if(timer > 10f)
            {
                isDamage = true;
                timer = 0;

                StartCoroutine("SubwayStart");
            }
        }
    }

    System.Collections.IEnumerator SubwayStart()
    {
        bool b = true;
        float t = 4f;

        // Every pass restarts from bigin, so the train jumps back there whatever its last
        // position.
        subway.transform.position = bigin.position;

        Vector3 v = (start.position - bigin.position).normalized;

        // start
        while(b)
        {
            if(!isTimeStop)
            {
                if(t > 1f)
                    t -= Time.deltaTime * 2f;

                // Approaches at a steady 2 units per second along the bigin-to-start direction.
                subway.transform.position += v * Time.deltaTime * 2f;

                // Arrival is judged on x alone, within 0.1 units.
                if(Mathf.Abs(subway.transform.position.x - start.position.x) < 0.1f)
                {
                    b = false;
                }
            }
            yield return new WaitForEndOfFrame();
        }

        b = true;
        t = 0;
        //stop
        while(b)
        {
            if (!isTimeStop)
            {
                // Counting at twice real time, the stop lasts 2.5 s.
                t += Time.deltaTime * 2f;

                if (t > 5f)
                    b = false;
            }
            yield return new WaitForEndOfFrame();
        }

        //move
        b = true;
        t = 0;
        v = (end.position - start.position).normalized;

        while (b)
        {
            if (!isTimeStop)
            {
                // t is the current speed, rising by 5 each second up to speed; with the default 10
                // the train reaches full speed after 2 s.
                if (t < speed)
                    t += Time.deltaTime * 5f;
                else
                    t = speed;

                subway.transform.position += v * Time.deltaTime * t;
                                
                for (int i = 0; i < attackPoints.Length; i++)
                {
                    if(!isAttacks[i])
                    {
                        // A point fires when the train's x comes within 0.4 units of it.
                        if(Mathf.Abs(attackPoints[i].transform.position.x - subway.transform.position.x) < 0.4f)
                        {
                            isAttacks[i] = true;
                            lightningList[i].transform.position = attackPoints[i].transform.position;
                            lightningList[i].Play();
                            list_particle[i].time = 0;
                            list_particle[i].Play();
                        }
                    }
                }


                if (Mathf.Abs(subway.transform.position.x - end.position.x) < 0.4f)
                {
                    b = false;
                }
            }
            yield return new WaitForEndOfFrame();
        }
        // Clearing the flags and isDamage re-arms every point and lets Update start counting
        // toward the next pass.
        for (int i = 0; i < attackPoints.Length; i++)
        {
            isAttacks[i] = false;
        }

        isDamage = false;
    }

    public override void TimeStop(bool b)
    {
        // Only the cloned particles are frozen here; the coroutine holds position by skipping its
        // work while isTimeStop is set.
        isTimeStop = b;
        
        if(b)
        {
            for(int i = 0;i < list_particle.Count;i++)
            {
                list_particle[i].playbackSpeed = 0;
            }
        }
        else
        {
            for(int i = 0; i < list_particle.Count; i++)
            {
                list_particle[i].playbackSpeed = 1;
            }
        }
    }
}
