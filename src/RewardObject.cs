/*
 * Base for the reward props: it holds the shared costs, switch, spawner, candidate items and
 * time-stop flag, and each subclass must implement Init, RewardEvent and TimeStop.
 */
using UnityEngine;

public abstract class RewardObject : MonoBehaviour {

    public string objectName;
    protected GameController gamecore;
    public bool isReward;
    public int needAir;
    public int needWater;

    public bool isTimeStop;

    public Animator ani;
    public TriggerCheck switchObj;
    public GameObject spawner;
    public GameObject[] rewardItems;
	
    public abstract void Init();

    public abstract void RewardEvent();
	
	public abstract void TimeStop(bool b);

  

}
