/*
 * Spawns one reward item at the spawner on Init and watches it. Once the item is deactivated,
 * Update records the reward as taken and switches the light effect off. TimeStop freezes the
 * light's animation and alpha tween and passes the pause to every child FireObject.
 */
using UnityEngine;

public class TempleObject : ObjectController
{
    [SerializeField]
    GameObject[] rewards;
    [SerializeField]
    GameObject defaultreward;
    [SerializeField]
    GameObject lightEffect;

    [SerializeField]
    GameObject spawner;
    [SerializeField]
    GameObject rewardItem;
    bool isGetReward;

    private void Update()
    {
        // rewardItem going inactive counts as the reward being collected; isGetReward makes this
        // run only once.
        if (!isGetReward && rewardItem != null)
        {
            if(!rewardItem.activeSelf)
            {
                isGetReward = true;
                isTimeStop = false;
                lightEffect.SetActive(false);
            }
        }
    }

    public override void Init()
    {
        // Five rolls of 0 to 199 sum to between 0 and 995 with a mean near 500, so reaching 600
        // needs a clearly above-average total; anything lower gives the default reward.
        int a = Random.Range(0, 200);
        int b = Random.Range(0, 200);
        int c = Random.Range(0, 200);
        int d = Random.Range(0, 200);
        int e = Random.Range(0, 200);
        
        int age = a + b + c + d + e;

        if(age < 600)
        {
            rewardItem = Instantiate(defaultreward);
        }
        else
        {
            // A fresh 0 to 99 roll gives rewards[0] to [5] 15 chances each and rewards[6] the
            // remaining 10.
            age = Random.Range(0, 100);

            if(age < 15)
            {
                rewardItem = Instantiate(rewards[0]);
            }
            else if(age < 30)
            {
                rewardItem = Instantiate(rewards[1]);
            }
            else if (age < 45)
            {
                rewardItem = Instantiate(rewards[2]);
            }
            else if (age < 60)
            {
                rewardItem = Instantiate(rewards[3]);
            }
            else if (age < 75)
            {
                rewardItem = Instantiate(rewards[4]);
            }
            else if (age < 90)
            {
                rewardItem = Instantiate(rewards[5]);
            }
            else
            {
                rewardItem = Instantiate(rewards[6]);
            }
        }

        // The item's own scale is saved and reapplied after reparenting so it keeps its size under
        // the spawner.
        Vector3 size = rewardItem.transform.localScale;

        rewardItem.SetActive(true);
        rewardItem.transform.parent = spawner.transform;
        rewardItem.transform.localPosition = Vector3.zero;
        rewardItem.transform.localScale = size;
    }

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if(b)
        {
            lightEffect.GetComponent<Animator>().speed = 0;
            lightEffect.GetComponent<TweenAlpha>().enabled = false;

            foreach(FireObject f in GetComponentsInChildren<FireObject>())
            {
                f.TimeStop(true);
            }
        }
        else
        {
            lightEffect.GetComponent<Animator>().speed = 1;
            lightEffect.GetComponent<TweenAlpha>().enabled = true;

            foreach (FireObject f in GetComponentsInChildren<FireObject>())
            {
                f.TimeStop(false);
            }
        }
    }
}
