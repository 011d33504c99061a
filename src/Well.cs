/*
 * A reward prop that combines Animator-driven exclamation timing with a single pre-rolled reward
 * item. Init holds the animator at speed 0 and instantiates, hidden, either the default reward or
 * one of seven rewardItems chosen by a weighted roll. When the switch is triggered with enough air
 * and water, the reward is counted, the mark's timer is pushed past its limit, and RewardEvent
 * runs each frame, revealing the item under the spawner when anitimer reaches 1. Once the item is
 * later deactivated, Update stops the animator and hides the light.
 */
using UnityEngine;
using UnityObject = UnityEngine.Object;

public class Well : RewardObject {

	public Animator exclamation;

	[SerializeField]
	private GameObject defaultreward;

	[SerializeField]
	private GameObject light;

	/// <summary>
	/// Any value set in the scene is replaced in Init by the instantiated copy.
	/// </summary>
	[SerializeField]
	private GameObject rewardItem;

	bool isExclamation;
	bool isItemCreate;

    public float anitimer;

	// Use this for initialization
	void Start () {
		Init();
	}
	
	// Update is called once per frame
	void Update () {
		if(isExclamation)
		{
			// The mark's timer is kept in the activeTimer parameter and advanced here until it
			// passes 3 seconds.
			float timer = exclamation.GetFloat("activeTimer");
			timer+=Time.deltaTime;
			if(timer>3)
			{
				isExclamation=false;
			}
			exclamation.SetFloat("activeTimer",timer);
		}

		if(switchObj.isTrigger && 
		   !isReward && 
		   gamecore.air>=needAir &&
		   gamecore.water>=needWater)
		{
			gamecore.totalReward++;
			isReward=true;

			isExclamation=false;
			// 3.1 is above the three-second limit, so the mark's timer counts as finished.
			exclamation.SetFloat("activeTimer",3.1f);
		}

		if(isReward)
		{
			RewardEvent();
		}

        // Runs once: hiding the light makes light.activeSelf false for later frames.
        if (rewardItem != null && !rewardItem.activeSelf && isItemCreate && light.activeSelf)
        {
            ani.Stop();
            light.SetActive(false);
        }

	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag.Equals("balloon") && !isExclamation && !isReward&&
			col.GetComponent<BalloonController>()._state != BalloonController.BalloonState.STATE_DEATH &&
			col.GetComponent<BalloonController>()._state != BalloonController.BalloonState.STATE_DAMAGE)
		{
			isExclamation = true;
			exclamation.SetFloat("activeTimer",0);
			exclamation.SetTrigger("activeTrigger");
		}
	}

	public override void Init()
	{
		objectName = "well";
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		ani.speed = 0;
		isReward=false;
		isExclamation=false;
		isItemCreate=false;

		int i = Random.Range(0,200);
		int j = Random.Range(0,200);
		int k = Random.Range(0,200);
		int l = Random.Range(0,200);
		int m = Random.Range(0,200);
		// Five draws of 0..199 sum to 0..995; below 600, e.g. 100+90+120+80+110 = 500, the default
		// reward is used.
		int n = i+j+k+l+m;

		if(n<600)
		{
			rewardItem = GameObject.Instantiate(defaultreward);
		}else
		{
			// A draw of 0..99 gives indexes 0 to 5 in bands of 15 and index 6 for 90..99, e.g. 92
			// gives index 6; seven entries are required.
			n=Random.Range(0,100);
			if(n<15)
			{
				rewardItem = GameObject.Instantiate(rewardItems[0]);
			}else if(n<30)
			{
				rewardItem = GameObject.Instantiate(rewardItems[1]);
			}else if(n<45)
			{
				rewardItem = GameObject.Instantiate(rewardItems[2]);
			}else if(n<60)
			{
				rewardItem = GameObject.Instantiate(rewardItems[3]);
			}else if(n<75)
			{
				rewardItem = GameObject.Instantiate(rewardItems[4]);
			}else if(n<90)
			{
				rewardItem = GameObject.Instantiate(rewardItems[5]);
			}else
			{
				rewardItem = GameObject.Instantiate(rewardItems[6]);
			}
		}

		rewardItem.SetActive(false);
	}

	public override void RewardEvent()
	{
		ani.speed = isTimeStop ? 0f : 1f;

        if (anitimer >= 1&&!isItemCreate)
        {
            isItemCreate = true;
            // The scale is saved because assigning parent keeps world scale, and the collider
            // stays off until TriggerEventFinish turns it on.
            Vector3 scale = rewardItem.transform.localScale;
            rewardItem.SetActive(true);
            rewardItem.transform.parent = spawner.transform;
            rewardItem.transform.localPosition = Vector3.zero;
            rewardItem.transform.localScale = scale;
            rewardItem.GetComponent<CircleCollider2D>().enabled = false;

            spawner.GetComponent<TweenPosition>().PlayForward();
            spawner.GetComponent<TweenScale>().PlayForward();
        }
	}

	public void TriggerEventFinish()
	{
		rewardItem.GetComponent<CircleCollider2D>().enabled = true;
	}

	public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if (isTimeStop)
        {
            ani.speed = 0f;
        }
        else
        {
            ani.speed = isReward ? 1f : 0f;
        }
    }
}
