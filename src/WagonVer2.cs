/*
 * A wagon variant that also drives a separate animal animator and stops light_ani when its reward
 * is gone. A balloon that is neither dead nor damaged shows a position-tweened exclamation mark
 * for three seconds. A triggered switch with enough air and water spends the costs once, and
 * RewardEvent then runs each frame: it starts the main animator, fires animalTrigger on
 * animal_ani, and reveals the pre-rolled item when anitimer reaches 1. Once that item is
 * deactivated, Update stops light_ani and hides the light. TimeStop pauses both the main and
 * animal animators.
 */
using UnityEngine;
using UnityObject = UnityEngine.Object;

public class WagonVer2 : RewardObject {

    public GameObject exclamation;
    public GameObject airIcon;
    public GameObject waterIcon;
    public TextMesh countText;

    [SerializeField]
    GameObject defaultreward;

    GameObject rewardItem;

    public float anitimer;
    float timer;
    bool isExclamation;
    bool isItemCreate;

    // Light
    Animator light_ani;
    public Animator animal_ani;
    /// <summary>
    /// Name of the trigger fired on animal_ani on every RewardEvent call.
    /// </summary>
    public string animalTrigger;
    public GameObject light;

	// Use this for initialization
	void Start () {
        Init();
	}

    // Update is called once per frame
    void Update()
    {
        if (isExclamation)
        {
            timer += Time.deltaTime;
            // After three seconds only the position tween reverses, and clearing isExclamation
            // allows a new contact to show the mark.
            if (timer > 3)
            {
                isExclamation = false;
                exclamation.GetComponent<TweenPosition>().PlayReverse();
            }
        }

        if (switchObj.isTrigger &&
           !isReward &&
           gamecore.air >= needAir &&
           gamecore.water >= needWater)
        {
            // isReward guards this block, so totalReward is counted and the negated costs are
            // applied once.
            gamecore.totalReward++;
            isReward = true;
            exclamation.SetActive(false);
            gamecore.GetWater(-needWater);
            gamecore.GetAir(-needAir);
        }

        if (isReward)
        {
            RewardEvent();
        }

        // Fires once: after the item is created and later deactivated, light_ani stops and the
        // light is hidden, leaving light.activeSelf false.
        if (rewardItem != null && !rewardItem.activeSelf && isItemCreate && light.activeSelf)
        {
            light_ani.Stop();
            light.SetActive(false);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // A balloon in the death or damage state raises no mark.
        if (col.tag.Equals("balloon") && !isExclamation && !isReward &&
           col.GetComponent<BalloonController>()._state != BalloonController.BalloonState.STATE_DEATH&&
           col.GetComponent<BalloonController>()._state != BalloonController.BalloonState.STATE_DAMAGE)
        {
            isExclamation = true;
            timer = 0;
            exclamation.SetActive(true);
            exclamation.GetComponent<TweenPosition>().PlayForward();
        }
    }

    public override void Init()
    {
		objectName = "Wagon";
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		// The main animation stays frozen until the reward starts.
		ani.speed = 0;
        // light_ani is the Animator on this same GameObject.
        light_ani = GetComponent<Animator>();

		if (needAir > 0)
		{
			airIcon.SetActive(true);
			waterIcon.SetActive(false);
			countText.text = needAir.ToString();

		}
		if (needWater > 0)
		{
			airIcon.SetActive(false);
			waterIcon.SetActive(true);
			countText.text = needWater.ToString();
		}

		exclamation.SetActive(false);
		isReward = false;
		isExclamation = false;
		isItemCreate = false;

		int i = Random.Range(0, 200);
		int j = Random.Range(0, 200);
		int k = Random.Range(0, 200);
		int l = Random.Range(0, 200);
		int m = Random.Range(0, 200);
		int n = i + j + k + l + m;

		// Sum of five 0..199 draws is 0..995; under 600, e.g. 100+90+120+80+110 = 500, gives the
		// default reward, otherwise the weighted 0..99 roll below picks from seven rewardItems.
		if (n < 600)
		{
			rewardItem = GameObject.Instantiate(defaultreward);
		}
		else
		{
			n = Random.Range(0, 100);
			if (n < 15)
			{
				rewardItem = GameObject.Instantiate(rewardItems[0]);
			}
			else if (n < 30)
			{
				rewardItem = GameObject.Instantiate(rewardItems[1]);
			}
			else if (n < 45)
			{
				rewardItem = GameObject.Instantiate(rewardItems[2]);
			}
			else if (n < 60)
			{
				rewardItem = GameObject.Instantiate(rewardItems[3]);
			}
			else if (n < 75)
			{
				rewardItem = GameObject.Instantiate(rewardItems[4]);
			}
			else if (n < 90)
			{
				rewardItem = GameObject.Instantiate(rewardItems[5]);
			}
			else
			{
				rewardItem = GameObject.Instantiate(rewardItems[6]);
			}
		}
		rewardItem.SetActive(false);

		exclamation.transform.localEulerAngles = new Vector3(0, -transform.localEulerAngles.y, 0);
		spawner.transform.localEulerAngles = new Vector3(0, -transform.localEulerAngles.y, 0);
	}

    public override void RewardEvent()
    {
        // Animal 움직임
        if (!isTimeStop) ani.speed = 1;
        // ani starts only when time is not stopped, and TimeStop restores it if the reward has
        // begun; the animal trigger is set on every call.
        animal_ani.SetTrigger(animalTrigger);


        if (anitimer >= 1 && !isItemCreate)
        {
            isItemCreate = true;
            // The scale is saved because reparenting keeps the world transform; it is restored
            // afterwards, and the collider stays off until TriggerEventFinish.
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
        if (!isExclamation)
        {
            exclamation.SetActive(false);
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
            animal_ani.speed = 0f;
        }
        else
        {
            // The animal animator resumes unconditionally, while ani stays at 0 until the reward
            // is paid.
            ani.speed = isReward ? 1f : 0f;
            animal_ani.speed = 1f;
        }
    }
}
