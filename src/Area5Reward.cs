/*
 * Reveals a randomly chosen reward item once the linked switch fires, with no air or water cost.
 * The exclamation is an animator, and its activeTimer float is the display clock: a balloon
 * contact resets it to 0 and fires activeTrigger, Update advances it, and the reward pushes it to
 * 3.1. After the reward, RewardEvent runs every frame, keeps the main animator playing, and
 * reveals the item once, when anitimer reaches 1 or isAnitimer is false.
 */
using UnityEngine;

public class Area5Reward : RewardObject {
	public Animator exclamation;
	[SerializeField] private GameObject defaultreward;		//기본
	public GameObject rewardItem;				//보상

	public float anitimer;
	private float timer;						//사라짐대기시간

	private bool isExclamation;					//느낌표
	private bool isItemCreate;
	[SerializeField] GameObject light;
	public bool isAnitimer = true;

	void Start () {
		Init();
	}

	void Update () {		
		if(isExclamation){
			// This local hides the timer field; the clock is stored in the animator float, which
			// is read and written back every frame.
			float timer = exclamation.GetFloat("activeTimer");
			timer += Time.deltaTime;					
			if(timer>3){
				isExclamation = false;
			}
			exclamation.SetFloat("activeTimer",timer);
		}
		
		// Only the switch and isReward control this, with no air or water check; if the switch has
		// a TweenRotation, it is enabled here.
		if(switchObj.isTrigger && !isReward){
			if(switchObj.GetComponent<TweenRotation>()!=null)
				switchObj.GetComponent<TweenRotation>().enabled=true;
			gamecore.totalReward++;
			isReward = true;
			isExclamation = false;
			// Puts the clock past the 3-second limit used above.
			exclamation.SetFloat("activeTimer",3.1f);
		}

		if(isReward)
			RewardEvent();

		// Turns the light off once the revealed item has been deactivated.
		if(rewardItem!=null && !rewardItem.activeSelf && light!=null){
			if(isItemCreate && light.activeSelf){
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
			exclamation.SetFloat("activeTimer",0);
			exclamation.SetTrigger("activeTrigger");
		}
	}
	

	public override void Init(){
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		// The main animation stays frozen until RewardEvent sets its speed to 1.
		ani.speed=0;
		
		isReward = false;
		isExclamation = false;
		isItemCreate = false;

		// Same draw as the other rewards: if five 0–199 rolls add up to less than 600, the result
		// is the default item; otherwise a 0–99 roll picks from rewardItems in bands of 15, with
		// 90–99 giving index 6.
		int randomNum = Random.Range(0,200);
		int randomNum1 = Random.Range(0,200);
		int randomNum2 = Random.Range(0,200);
		int randomNum3 = Random.Range(0,200);
		int randomNum4 = Random.Range(0,200);
		int percentage = randomNum+randomNum1+randomNum2+randomNum3+randomNum4;

		if(percentage<600){
			rewardItem = GameObject.Instantiate(defaultreward) as GameObject;
		}else{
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

		
		exclamation.transform.localEulerAngles = new Vector3(0,-transform.localEulerAngles.y,0);
		spawner.transform.localEulerAngles = new Vector3(0,-transform.localEulerAngles.y,0);
	}

	public override void RewardEvent(){
		ani.speed = 1;
		// With isAnitimer true, the reveal waits until anitimer reaches 1, so a value of 0.8 keeps
		// waiting; with isAnitimer false, the item appears on the first call.
		if(anitimer >=1 || !isAnitimer){
			if(!isItemCreate){
				if(light!=null)
					light.SetActive(true);

				isItemCreate = true;
				// The parent change keeps the world transform, so the saved local scale is applied
				// again afterwards.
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
	}

	
	public void TriggerEventFinish(){
		rewardItem.GetComponent<CircleCollider2D>().enabled = true;	
	}

	/// <summary>
	/// Only records the flag; no animator is paused here.
	/// </summary>
	public override void TimeStop(bool b){
		isTimeStop = b;
	}
}
