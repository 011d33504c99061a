/*
 * Item box that survives its start about half the time and then rolls a hidden reward in advance.
 * Touching it plays the open animation, moves the reward under spawner and tweens it out with its
 * collider off until TriggerEventFinish turns the collider back on. Once the reward becomes
 * inactive after being collected, Update switches the box to its blank animation.
 */
using UnityEngine;

public class ItemBox : ItemController
{
    [SerializeField]
    private GameObject[] rewards;
    [SerializeField]
    private GameObject defaultreward;
    private GameObject rewardItem;
    [SerializeField]
    private GameObject spawner;
    private bool isGetReward = false;


    [SerializeField]
    private AudioClip openClip;

    void Start()
    {
        // Random.Range(0, 20) gives 0 to 19. Values 11 to 19 (9 of 20) destroy the box, so it
        // remains 11 times in 20.
        if (Random.Range(0, 20) > 10)
        {
            Destroy(this.gameObject);
            return;
        }
        Init();
    }
    void Update()
    {
        if (isGetReward == false && istrigger && rewardItem != null && rewardItem.activeSelf == false)
        {
            isGetReward = true;
            GetComponent<Animator>().Play("itemBox_blank");
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
        {
            return;
        }
        if (col.tag.Equals("balloon") && !istrigger)
        {
            istrigger = true;
            TriggerEvent();
        }
    }
    public override void Init()
    {
        itemname = "ItemBox";
        istrigger = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        // The sum of five rolls of 0 to 199 ranges from 0 to 995 with a mean of 497.5. A sum of
        // 600 or more picks a special reward and anything lower gives defaultreward; for example,
        // 150+90+180+120+70 = 610 takes the special branch.
        int randA = Random.Range(0, 200);
        int randB = Random.Range(0, 200);
        int randC = Random.Range(0, 200);
        int randD = Random.Range(0, 200);
        int randE = Random.Range(0, 200);
        int total = randA + randB + randC + randD + randE;
        if (total < 600)
        {
            rewardItem = Instantiate(defaultreward) as GameObject;
        }
        else
        {
            // rand runs from 0 to 99. Indices 0 to 5 each cover 15 values and index 6 covers 90 to
            // 99, so rewards needs at least seven entries.
            int rand = Random.Range(0, 100);
            if (rand < 15)
            {
                rewardItem = Instantiate(rewards[0]) as GameObject;
            }
            else if (rand < 30)
            {
                rewardItem = Instantiate(rewards[1]) as GameObject;
            }
            else if (rand < 45)
            {
                rewardItem = Instantiate(rewards[2]) as GameObject;
            }
            else if (rand < 60)
            {
                rewardItem = Instantiate(rewards[3]) as GameObject;
            }
            else if (rand < 75)
            {
                rewardItem = Instantiate(rewards[4]) as GameObject;
            }
            else if (rand < 90)
            {
                rewardItem = Instantiate(rewards[5]) as GameObject;
            }
            else
            {
                rewardItem = Instantiate(rewards[6]) as GameObject;
            }
        }
        // The reward stays inactive until the box opens; Update later checks activeSelf to tell
        // when the reward has been collected.
        rewardItem.SetActive(false);

    }
    public override void TriggerEvent()
    {
        GetComponent<Animator>().Play("itemBox_open");
        // The scale is saved because setting transform.parent keeps the world scale, which would
        // change localScale under spawner.
        Vector3 itemScale = rewardItem.transform.localScale;
        rewardItem.SetActive(true);
        rewardItem.transform.parent = spawner.transform;
        rewardItem.transform.localPosition = Vector3.zero;
        rewardItem.transform.localScale = itemScale;
        // The collider stays off so the reward cannot be collected while it flies out.
        rewardItem.GetComponent<CircleCollider2D>().enabled = false;
        spawner.GetComponent<TweenPosition>().PlayForward();
        spawner.GetComponent<TweenScale>().PlayForward();
        gamecore.PlaySFX(openClip, false, true);
    }
    public void TriggerEventFinish()
    {
        rewardItem.GetComponent<CircleCollider2D>().enabled = true;
    }
    
}
