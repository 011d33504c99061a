/*
 * Drives a reward prop that swings a ladder toward a marker, burns and then clears fires, and
 * spawns one randomly chosen reward item. It starts once its switch is triggered while the game
 * controller holds at least needAir air and needWater water. Start calls Init, which picks and
 * creates the hidden item up front. Update then runs a balloon-contact exclamation countdown and
 * the switch check, and once isReward is set it calls RewardEvent every frame. RewardEvent steps
 * through a timed sequence held in state and timer, and pauses while isTimeStop is set.
 */
using UnityEngine;

public class FireTurckObject : RewardObject {

	public Animator exclamation;
	public ParticleSystem particle;
	public GameObject[] fires;
    public Transform position;

    public TweenRotation ladder1;
    public TweenPosition ladder2;
    public TweenPosition ladder3;
    public TweenRotation basket;

	[SerializeField]
	GameObject defaultreward;

	GameObject rewardItem;


	/// <summary>
	/// Step of the RewardEvent sequence: 0 waits 3 s, 1 waits 2 s and spawns the item, 2 waits 2 s,
	/// and 3 does nothing further.
	/// </summary>
	int state;
	float timer;
	bool isExclamation;




    float ladderAngle;
    float ladderDist;

	// Use this for initialization
	void Start () {
		Init();
	}
	
	// Update is called once per frame
	void Update () {
		if(isExclamation){
			
			// This local is separate from the timer field: the countdown lives in the animator's
			// activeTimer parameter, so the animator and this check share one value, and past 3 s
			// the exclamation stops counting.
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



                // Jumping activeTimer past the 3 s limit ends any running exclamation at once.
                exclamation.SetFloat("activeTimer", 3.1f);


                // Vector3.Angle is unsigned, 0 to 180 degrees, so the sign comes only from the
                // negation; e.g. a marker up and to the left at 45 degrees from -x gives
                // ladderAngle -45.
                ladderAngle = -Vector3.Angle(position.localPosition - ladder1.transform.localPosition, new Vector3(-1, 0, 0));
                ladder1.to = new Vector3(0, 0, ladderAngle);
                ladder1.PlayForward();
                // Extension beyond a 3.5 unit base length, negated and split over two sections: a
                // marker 5.5 units away gives ladderDist -2, so each section tweens to x -1.
                ladderDist = -(Vector3.Distance(position.localPosition, ladder1.transform.localPosition) - 3.5f);
                ladder2.to = new Vector3(ladderDist*0.5f, 0, 0);
                ladder2.PlayForward();
                ladder3.to = new Vector3(ladderDist * 0.5f, 0, 0);
                ladder3.PlayForward();
                basket.to = new Vector3(0, 0, -ladderAngle);
                basket.PlayForward();
            }
			
		}
		
		if(isReward){
			
			RewardEvent();
			
		}

		

	}
	
	void OnTriggerEnter2D (Collider2D col){
		if(col.tag.Equals("balloon") && !isExclamation 
		   && !isReward&& gamecore.balloon._state != BalloonController.BalloonState.STATE_DEATH
		      && gamecore.balloon._state != BalloonController.BalloonState.STATE_DAMAGE){

			isExclamation = true;
			exclamation.SetFloat("activeTimer", 0);
			exclamation.SetTrigger("activeTrigger");
		}
	}
	
	public override void Init ()
	{

		objectName = "FireTruck";
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		// Hides the marker sprite; only its position is used, to aim the ladder.
		position.GetComponent<SpriteRenderer>().enabled = false;
		isReward = false;
		isExclamation = false;

        
		int randomReward1= Random.Range(0, 200);
		int randomReward2 = Random.Range(0, 200);
		int randomReward3 = Random.Range(0, 200);
		int randomReward4 = Random.Range(0, 200);
		int randomReward5 = Random.Range(0, 200);
		
		// Five rolls of 0..199 sum to 0..995 around 497.5, so most sums fall under 600 and give
		// the default reward; e.g. 150+120+180+90+100 = 640 goes on to the second roll.
		int randomReward = randomReward1 + randomReward2 + randomReward3 + randomReward4 + randomReward5;
		if(randomReward < 600){
			rewardItem = Instantiate (defaultreward) as GameObject;
		} else {
			
			// Buckets of 15 pick rewardItems 0 to 5 and the last 10 values pick index 6, so
			// rewardItems needs at least seven entries; a roll of 37 picks index 2.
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

		// Kept hidden until RewardEvent reaches the end of state 1.
		rewardItem.SetActive(false);

	}

	public override void RewardEvent ()
	{
		if(isTimeStop)
			return;
		exclamation.gameObject.SetActive(false);
		if(state == 0){

			if(timer < 3.0f){
				timer += Time.deltaTime;
			}
			else{
				timer = 0.0f;
				state = 1;
				particle.gameObject.SetActive(true);
				for(int i = 0; i < fires.Length; i++){
					fires[i].GetComponent<TweenScale>().PlayForward();
				}
				
			}
			
		} else if(state == 1){
			
			
			if(timer < 2.0f){
				timer += Time.deltaTime;
			}
			else{
				timer = 0.0f;
				state = 2;
				
				for(int i = 0; i < fires.Length; i++){
					fires[i].SetActive(false);
				}
				
				// Setting parent keeps the world transform and changes localScale, so the prefab's
				// scale is saved first and restored after snapping to the spawner's origin.
				Vector3 scale = rewardItem.transform.localScale;
				rewardItem.SetActive(true);
				rewardItem.transform.parent = spawner.transform;
				rewardItem.transform.localPosition = Vector3.zero;
				rewardItem.transform.localScale = scale;
				spawner.GetComponent<TweenPosition>().PlayForward();
				spawner.GetComponent<TweenScale>().PlayForward();
				
				// Stops new particles while leaving the particle object active.
				particle.emissionRate = 0;
				particle.maxParticles = 0;
				
				
			}
			
		} else if(state == 2){
			
			if(timer < 2.0f){
				timer += Time.deltaTime;
			}
			else{
				timer = 0.0f;
				state = 3;
				particle.emissionRate = 0;
				particle.maxParticles = 0;
			}
			
			

			
		}
		
	}

	/// <summary>
	/// Only sets the flag; the early return in RewardEvent is what holds the sequence and its
	/// timer.
	/// </summary>
	public override void TimeStop (bool b)
	{
		isTimeStop = b;
		if(isTimeStop){

		}
	}
	
	
}
