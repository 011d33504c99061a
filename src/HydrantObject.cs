/*
 * Runs a reward prop that, once its switch is triggered and the controller holds enough air and
 * water, sprays particles and shrinks the fire objects. After 2 s it spawns one randomly rolled
 * reward item under the spawner. Update keeps the exclamation countdown in the animator's
 * activeTimer parameter, checks the switch, and then calls RewardEvent each frame. RewardEvent
 * fades the air mark, times the item spawn with timer and isItemCreate, then stops particle
 * emission 5 s later; it does nothing while isTimeStop is set.
 */
using UnityEngine;

public class HydrantObject : RewardObject {
	public SpriteRenderer airmark;

	public Animator exclamation;
	public ParticleSystem particle;

	public GameObject[] fires;



	[SerializeField]
	GameObject defaultreward;

	GameObject rewardItem;


	float timer;
	bool isExclamation;
	bool isItemCreate;

	// Use this for initialization
	void Start () {
		Init();
	}
	
	// Update is called once per frame
	void Update () {
		if(isExclamation){

			// This local is separate from the timer field, which RewardEvent uses; the exclamation
			// counts only in the animator parameter.
			float timer = exclamation.GetFloat("activeTimer");
			timer += Time.deltaTime;
			
			if(timer > 3.0f){
				isExclamation = false;
			}
			exclamation.SetFloat("activeTimer", timer);
		}
		if(switchObj.isTrigger && !isReward){
			if(gamecore.air >= needAir && gamecore.water >= needWater){
				gamecore.totalReward++;
				switchObj.GetComponent<TweenRotation>().enabled = true;
				isReward = true;
				isExclamation = false;

				// Particles start on the unlock frame, before RewardEvent's 2 s wait.
				particle.gameObject.SetActive(true);


				// Pushing activeTimer past 3 s ends any running exclamation.
				exclamation.SetFloat("activeTimer", 3.1f);

				for(int i = 0; i < fires.Length; i++){
					fires[i].GetComponent<TweenScale>().PlayForward();
				}

			}
		}
		
		if(isReward){
			
			RewardEvent();
			
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.tag.Equals("balloon") && !isExclamation 
		   && !isReward&& gamecore.balloon._state != BalloonController.BalloonState.STATE_DEATH
		   && gamecore.balloon._state != BalloonController.BalloonState.STATE_DAMAGE){
			isExclamation = true;
			exclamation.SetFloat("activeTimer", 0);
			exclamation.SetTrigger("activeTrigger");
		}
	}

	public override void Init()
	{
		objectName = "Hydrant";
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		isReward = false;
		isExclamation = false;
		isItemCreate = false;

		int randomReward1= Random.Range(0, 200);
		int randomReward2 = Random.Range(0, 200);
		int randomReward3 = Random.Range(0, 200);
		int randomReward4 = Random.Range(0, 200);
		int randomReward5 = Random.Range(0, 200);
		
		int randomReward = randomReward1 + randomReward2 + randomReward3 + randomReward4 + randomReward5;
		// Five 0..199 rolls sum to 0..995; most land under 600 for the default item, otherwise a
		// 0..99 roll picks one of seven rewardItems in steps of 15.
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
	}

	public override void RewardEvent ()
	{
		if(isTimeStop)
			return;

		Color c = airmark.color;
		if(c.a > 0.0f){
			// Alpha drops 2 per second and is clamped at 0, so a fully opaque mark fades out in
			// 0.5 s; the colour is reset to white each step.
			float alpha = airmark.color.a - Time.deltaTime * 2;
			if(alpha <= 0.0f){
				alpha = 0.0f;
			}
			airmark.color = new Color(1, 1, 1, alpha);
		}

		if(!isItemCreate){

			if(timer < 2.0f){
				timer += Time.deltaTime;
			}
			else{
				// Resetting here lets timer measure the 5 s emission delay after the item appears.
				timer = 0.0f;
				for(int i = 0; i < fires.Length; i++){
					fires[i].SetActive(false);
				}
				
				isItemCreate = true;
				Vector3 scale = rewardItem.transform.localScale;
				rewardItem.SetActive(true);
				rewardItem.transform.parent = spawner.transform;
				rewardItem.transform.localPosition = Vector3.zero;
				rewardItem.transform.localScale = scale;
				spawner.GetComponent<TweenPosition>().PlayForward();
				spawner.GetComponent<TweenScale>().PlayForward();

			}

		}
		else{

			// Once 5 s pass the timer stops growing, so emission is zeroed again on every later
			// frame.
			if(timer < 5.0f){
				timer += Time.deltaTime;
			}
			else{
				particle.emissionRate = 0;
				particle.maxParticles = 0;
			}
			

		
		}


		
	}
	
	public override void TimeStop (bool b)
	{
		isTimeStop = b;
		if(isTimeStop){
		}
	}

}
