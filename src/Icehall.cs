/*
 * Runs a reward scene with two bear animators, a fish animator and heart animators. When the
 * switch is triggered and the controller holds enough air and water, it deducts those costs,
 * starts the fish, stands the bears up, pops the hearts and spawns one randomly rolled reward item
 * on the same frame. Init shows the cost icon, creates the hidden item and freezes the fish.
 * Update drives the balloon-contact exclamation, the switch check and RewardEvent. The HeartDelete
 * coroutine ends the hearts 3 s later, and TimeStop freezes or resumes every animator.
 */
using UnityEngine;
using System.Collections;

public class Icehall : RewardObject {
	public Animator bearbabyAni;
	public Animator bearAni;
	public Animator fishAni;
	public Animator[] hearts;
	public GameObject exclamation;
	
	public GameObject airIcon;
	public GameObject waterIcon;
	public TextMesh countText;
	
	[SerializeField]
	GameObject defaultreward;
	
	public GameObject rewardItem;
	
	public float anitimer;
	float timer;
	bool isExclamation;
	bool isItemCreate;

	// Use this for initialization
	void Start () {
		Init ();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (isExclamation)
		{
			timer += Time.deltaTime;
			// The tween plays back out after 3 s; ExclamationFinish hides the object only once
			// this flag has dropped.
			if (timer > 3.0f)
			{
				isExclamation = false;
				TweenPosition tween = exclamation.GetComponent<TweenPosition>();
				tween.PlayReverse();
			}
		}
		
		if(switchObj.isTrigger && !isReward){
			if(gamecore.air >= needAir && gamecore.water >= needWater){
				gamecore.totalReward++;
				isReward = true;
				exclamation.SetActive(false);
				gamecore.GetWater(-needWater);
				gamecore.GetAir(-needAir);
				fishAni.speed = 1.0f;
				bearbabyAni.SetTrigger("standup");
				bearAni.SetTrigger("standup");
				for (int i = 0; i < hearts.Length; i++)
				{
					hearts[i].SetTrigger("activeTrigger");
				}
				// Started by name, so the string must match the coroutine method's name.
				StartCoroutine("HeartDelete");
			}
		}
		
		if(isReward){
			RewardEvent();
		}
	}
	
	void OnTriggerEnter2D (Collider2D col){
		if(col.tag.Equals("balloon") && !isExclamation 
		   && !isReward && col.GetComponent<BalloonController>()._state != BalloonController.BalloonState.STATE_DEATH
		   && col.GetComponent<BalloonController>()._state != BalloonController.BalloonState.STATE_DAMAGE){
			
			isExclamation = true;
			timer = 0.0f;
			exclamation.SetActive(true);
			TweenPosition tween = exclamation.GetComponent<TweenPosition>();
			tween.PlayForward();
		}
	}

	IEnumerator HeartDelete()
	{
		// WaitForSeconds follows scaled time, so isTimeStop does not delay this.
		yield return new WaitForSeconds(3.0f);
		for (int i = 0; i < hearts.Length; i++)
		{
			// 3.1 puts activeTimer past 3 s, as the other props do for their exclamation.
			hearts[i].SetFloat("activeTimer", 3.1f);
		}
	}
	
	public override void Init()
	{
        objectName = "IceHall";
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		if(needAir > 0)
		{
			airIcon.SetActive(true);
			waterIcon.SetActive(false);
			countText.text = needAir.ToString();
		}
		// Water is checked second, so it wins when both costs are positive.
		if(needWater > 0)
		{
			airIcon.SetActive(false);
			waterIcon.SetActive(true);
			countText.text = needWater.ToString();
		}
		
		exclamation.SetActive(false);
        isReward = false;
        isExclamation = false;
		isItemCreate = false;
		
		
		
		int randomReward1= Random.Range(0, 200);
		int randomReward2 = Random.Range(0, 200);
		int randomReward3 = Random.Range(0, 200);
		int randomReward4 = Random.Range(0, 200);
		int randomReward5 = Random.Range(0, 200);
		
		int randomReward = randomReward1 + randomReward2 + randomReward3 + randomReward4 + randomReward5;
		// Five 0..199 rolls sum to 0..995; most land under 600 and yield the default item,
		// otherwise a 0..99 roll picks rewardItems 0 to 5 in steps of 15, with 90..99 giving index
		// 6.
		if(randomReward < 600){
			rewardItem = Instantiate (defaultreward) as GameObject;
		} else {
			
			randomReward = Random.Range(0, 100);
			if(randomReward < 15){
				rewardItem = Instantiate (rewardItems[0]) as GameObject;
			} else if(randomReward < 30){
				rewardItem = Instantiate (rewardItems[1]) as GameObject;
			} else if(randomReward < 45){
				rewardItem = Instantiate (rewardItems[2]) as GameObject;
			} else if(randomReward < 60){
				rewardItem = Instantiate (rewardItems[3]) as GameObject;
			} else if(randomReward < 75){
				rewardItem = Instantiate (rewardItems[4]) as GameObject;
			} else if(randomReward < 90){
				rewardItem = Instantiate (rewardItems[5]) as GameObject;
			} else{ 
				rewardItem = Instantiate (rewardItems[6]) as GameObject;
			}
			
		}	
		
		rewardItem.SetActive(false);
		
		// The fish stays still until the reward; TimeStop restores its speed only when isReward is
		// set.
		fishAni.speed = 0.0f;
	}
	
	public override void RewardEvent()
	{
		// Runs on the first call, the same frame the reward unlocks, and does not check
		// isTimeStop.
		if(!isItemCreate){
			isItemCreate = true;
			// Parenting keeps world scale, so the prefab's scale is saved and reapplied.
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
	
	public void ExclamationFinish()
	{
		if(!isExclamation)
			exclamation.SetActive(false);
	}
	
	public void TriggerEventFinish()
	{
		rewardItem.GetComponent<CircleCollider2D>().enabled = true;
	}
	
	public override void TimeStop (bool b)
	{
		isTimeStop = b;
		if(isTimeStop){
			// Freezes all animators; resuming sets the bears and hearts back to 1 regardless of
			// isReward.
			bearbabyAni.speed = 0.0f;
			bearAni.speed = 0.0f;
			fishAni.speed = 0.0f;

			for (int i = 0; i < hearts.Length; i++)
			{
				hearts[i].speed = 0.0f;
			}

		}
		else{
			bearbabyAni.speed = 1.0f;
			bearAni.speed = 1.0f;
			fishAni.speed = isReward ? 1.0f : 0.0f;
			for (int i = 0; i < hearts.Length; i++)
			{
				hearts[i].speed = 1.0f;
			}

		}
	}
}
