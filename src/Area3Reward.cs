/*
 * Shows a timed exclamation when a balloon that is not in its death or damage state touches it.
 * When the linked switch fires and the game has enough air and water, it pays that cost, starts
 * the object, animal and heart animations and reveals a random reward item at the spawner. Init
 * rolls the item in advance and keeps it hidden. Update checks the switch every frame and keeps
 * calling RewardEvent after the reward, where isItemCreate makes the reveal happen only once.
 * TriggerEventFinish turns the item's collider on afterwards, and TimeStop pauses and resumes the
 * three animators.
 */
using UnityEngine;
using System.Collections;

public class Area3Reward : RewardObject {
	public Animator animalAni;
	public Animator objectAni;
	public Animator heartAni;
	public GameObject exclamation;
	public GameObject airIcon;
	public GameObject waterIcon;
	public TextMesh countText;
	[SerializeField] private GameObject defaultreward;		//기본
	public GameObject rewardItem;				//보상

	public float anitimer;
	/// <summary>
	/// Seconds the exclamation has been shown; once this passes 3, the exclamation tween plays in
	/// reverse.
	/// </summary>
	private float timer;						//사라짐대기시간

	private bool isExclamation;					//느낌표
	private bool isItemCreate;
	[SerializeField] GameObject light;

	void Start () {
		Init();
	}

	void Update () {			
		if(isExclamation){
			timer += Time.deltaTime;
			if(timer>3){
				isExclamation = false;
				TweenPosition mt = exclamation.GetComponent<TweenPosition>();
                mt.PlayReverse();
			}
		}
		
		// Runs once, because isReward blocks repeats; both stocks must cover the cost, which is
		// paid by passing the negated amounts to GetWater and GetAir.
		if(switchObj.isTrigger && !isReward && gamecore.air>=needAir && gamecore.water>=needWater){
			gamecore.totalReward++;
			isReward = true;
			exclamation.SetActive(false);
			gamecore.GetWater(-needWater);
			gamecore.GetAir(-needAir);

			if(objectAni!=null)
			objectAni.speed=1;

			if(animalAni!=null)
				animalAni.SetTrigger("standup");

			if(heartAni!=null)
				heartAni.SetTrigger("activeTrigger");
			// Started by name; three seconds later it moves the heart animator's activeTimer past
			// 3.
			StartCoroutine("HeartDelete");
		}

		if(isReward)
			RewardEvent();

		// After the item has been revealed and later deactivated, the light goes off and the
		// object animation stops; the light.activeSelf check keeps this from running again.
		if(rewardItem!=null && !rewardItem.activeSelf && light!=null){
			if(isItemCreate && light.activeSelf){
				if(objectAni!=null)
					objectAni.Stop();
				light.SetActive(false);
			}
		}
	}

	

	void OnTriggerEnter2D(Collider2D col){
		if(col.tag.Equals("balloon") && !isExclamation && !isReward
			&& col.GetComponent<BalloonController>()._state!=BalloonController.BalloonState.STATE_DEATH
			&& col.GetComponent<BalloonController>()._state!=BalloonController.BalloonState.STATE_DAMAGE){
			isExclamation = true;
			timer = 0;
			exclamation.SetActive(true);
			TweenPosition mt = exclamation.GetComponent<TweenPosition>();
            mt.PlayForward();
		}
	}

	IEnumerator HeartDelete(){
		yield return new WaitForSeconds(3);
		if(heartAni!=null)
		heartAni.SetFloat("activeTimer",3.1f);
	}

	public override void Init(){
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		if(needAir>0){
			airIcon.SetActive(true);
			waterIcon.SetActive(false);
			countText.text = needAir.ToString();
		}
		// If both costs are set, this branch runs last, so the water icon and water count are what
		// is shown.
		if(needWater>0){
			airIcon.SetActive(false);
			waterIcon.SetActive(true);
			countText.text = needWater.ToString();
		}

		exclamation.SetActive(false);
		isReward = false;
		isExclamation = false;
		isItemCreate = false;

		// Five rolls of 0–199 add up to 0–995 and average about 497, so most draws give the
		// default item; only a sum of 600 or more goes on to a second roll.
		int randomNum = Random.Range(0,200);
		int randomNum1 = Random.Range(0,200);
		int randomNum2 = Random.Range(0,200);
		int randomNum3 = Random.Range(0,200);
		int randomNum4 = Random.Range(0,200);
		int percentage = randomNum+randomNum1+randomNum2+randomNum3+randomNum4;

		if(percentage<600){
			rewardItem = GameObject.Instantiate(defaultreward) as GameObject;
		}else{
			// Second roll 0–99: 0–14 gives index 0, and each further band of 15 gives the next
			// index up to 75–89 for index 5; 90–99 gives index 6. For example, 42 gives index 2.
			percentage = Random.Range(0,100);
			if(percentage < 15){
				rewardItem = GameObject.Instantiate(rewardItems[0]) as GameObject;	
			}else if(percentage < 30){
				rewardItem = GameObject.Instantiate(rewardItems[1]) as GameObject;	
			}else if(percentage < 45){
				rewardItem = GameObject.Instantiate(rewardItems[2]) as GameObject;
			}else if(percentage < 60){
				rewardItem = GameObject.Instantiate(rewardItems[3]) as GameObject;
			}else if(percentage < 75){
				rewardItem = GameObject.Instantiate(rewardItems[4]) as GameObject;
			}else if(percentage < 90){
				rewardItem = GameObject.Instantiate(rewardItems[5]) as GameObject;
			}else{
				rewardItem = GameObject.Instantiate(rewardItems[6]) as GameObject;	
			}				
		}				
		rewardItem.SetActive(false);

		// The object animation stays frozen until the reward sets its speed to 1.
		if(objectAni!=null)
		objectAni.speed = 0;


		// Counter-rotates the exclamation and the spawner by this object's own y angle.
		exclamation.transform.localEulerAngles = new Vector3(0,-transform.localEulerAngles.y,0);
		spawner.transform.localEulerAngles = new Vector3(0,-transform.localEulerAngles.y,0);
	}

	public override void RewardEvent(){
		if(!isItemCreate){
			isItemCreate = true;
			// Changing the parent keeps the world transform, so the item's local scale is saved
			// first and restored after the move.
			Vector3 scale = rewardItem.transform.localScale;
			rewardItem.SetActive(true);
			rewardItem.transform.parent = spawner.transform;
			rewardItem.transform.localPosition = Vector3.zero;
			rewardItem.transform.localScale = scale;
			// The item cannot be touched until TriggerEventFinish turns this collider back on.
			rewardItem.GetComponent<CircleCollider2D>().enabled = false;

			spawner.GetComponent<TweenPosition>().PlayForward();
			spawner.GetComponent<TweenScale>().PlayForward();
		}
	}

	/// <summary>
	/// Hides the exclamation only if no new balloon contact has restarted it in the meantime.
	/// </summary>
	public void ExclamationFinish(){
		if(!isExclamation)
		exclamation.SetActive(false);
	}

	public void TriggerEventFinish(){
		rewardItem.GetComponent<CircleCollider2D>().enabled = true;	
	}

	public override void TimeStop(bool b){
		isTimeStop = b;

		if(isTimeStop)
		{
			if(animalAni!=null)
				animalAni.speed = 0;
			if(objectAni!=null)
				objectAni.speed = 0;
			if(heartAni!=null)
				heartAni.speed = 0;
		 	
		}
		else
		{
			if(animalAni!=null)
				animalAni.speed = 1;		
			// On resume, the object animation stays frozen if the reward has not happened yet.
			if(objectAni!=null && isReward)
				objectAni.speed = 1;
			if(heartAni!=null)
				heartAni.speed = 1;
		}
	}
}
