/*
 * A reward prop whose exclamation mark is timed through the activeTimer Animator parameter and
 * whose wheel spins by a TweenRotation. When the switch is triggered with enough air and water,
 * RewardEvent starts running every frame. It lets the animator play unless time is stopped, fades
 * the air mark and, once anitimer reaches 1, shows the particles and spawns every rewardItems
 * entry under the spawner. TimeStop pauses both the animator and the wheel tween.
 */
using UnityEngine;
using UnityObject = UnityEngine.Object;

public class Windmill : RewardObject {


    public SpriteRenderer airmark;
	public Animator exclamation;

    public ParticleSystem particle;

    [SerializeField]
    TweenRotation wheel;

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
			// The timer is the animator's activeTimer float, read, advanced and written back each
			// frame.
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
			// 3.1 is past the three-second limit checked above.
			exclamation.SetFloat("activeTimer",3.1f);
		}

		if(isReward)
		{
			RewardEvent();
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
		objectName = "Windmill";
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		ani.speed = 0;
		isReward=false;
		isExclamation=false;
		isItemCreate=false;
	}

	public override void RewardEvent()
	{
		ani.speed = isTimeStop ? 0f : 1f;

        float t;
        Color c = airmark.color;
        if (c.a > 0)
        {
            // Alpha falls by 2 per second, e.g. from 1 to 0.968 in a 0.016 s frame, and is clamped
            // at 0; the colour is rebuilt as white.
            t = airmark.color.a - Time.deltaTime * 2;
            if (t <= 0)
            {
                t = 0;
            }
            airmark.color = new Color(1, 1, 1, t);
        }

        if (anitimer >= 1&&!isItemCreate)
        {
            isItemCreate = true;

            particle.gameObject.SetActive(true);

            for (int i = 0; i < rewardItems.Length; i++)
            {
                // One copy of each entry is spawned under the spawner, with its local scale reset
                // to one.
                GameObject g = GameObject.Instantiate(rewardItems[i]);
                g.transform.parent = spawner.transform;
                g.transform.localPosition = Vector3.zero;
                g.transform.localScale = Vector3.one;
            }

            spawner.GetComponent<TweenPosition>().PlayForward();
            spawner.GetComponent<TweenScale>().PlayForward();
        }
		
	}

    public override void TimeStop(bool b)
    {
        isTimeStop = b;

        if (isTimeStop)
        {
            ani.speed = 0f;
            wheel.enabled = false;
        }
        else
        {
            // The animator resumes only if the reward has started, and the wheel resumes in either
            // case.
            ani.speed = isReward ? 1f : 0f;
            wheel.enabled = true;
        }
    }
}
