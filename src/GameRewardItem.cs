/*
 * Reward pickup that, on balloon contact, applies one power-up chosen by its type through
 * GameController, plays a sound and hides itself. When isDelay is set, the item starts
 * uncollectable and becomes collectable only when its spawn TweenPosition finishes.
 */
using UnityEngine;

public class GameRewardItem : ItemController
{
    [SerializeField]
    private Envirement.ItemInfo type;
    [SerializeField]
    private AudioClip clip;

    // 처음 생성시에 먹으면 안된다.
    [SerializeField]
    private bool isDelay;
	void Start ()
    {
        Init();
	}
    void OnTriggerStay2D(Collider2D col)
    {
        // No pickup happens while the balloon is dead, held or frozen. Because OnTriggerStay2D
        // runs every frame, the item is collected once that state ends if the balloon is still
        // touching it.
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH
            || gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD
            || gamecore.balloon._state == BalloonController.BalloonState.STATE_FROZEN)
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
        itemname = "Item";
        // istrigger acts as the pickup lock: while it is true, pickup is blocked until
        // CreateFinishied clears it.
        istrigger = isDelay;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        TweenPosition tpos = GetComponent<TweenPosition>();
        if (tpos != null)
        {
            tpos.PlayForward();
            tpos.AddOnFinished(new EventDelegate(this, "CreateFinishied"));
        }
        TweenScale ts = GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.ResetToBeginning();
            ts.PlayForward();
        }
    }
    public override void TriggerEvent()
    {
        if (type == Envirement.ItemInfo.AIR_CHARGER)
        {
            // The air charger passes 50 and the other power-ups pass 10. A type not listed here
            // applies nothing but still plays the sound and hides the item.
            gamecore.AirCharger(50,-1);
        }
        else if (type == Envirement.ItemInfo.BOOSTER)
        {
            gamecore.SpeedUp(10, -1);
        }
        else if (type == Envirement.ItemInfo.MAGNET)
        {
             gamecore.Magnet(10, -1);
        }
        else if (type == Envirement.ItemInfo.RADAR)
        {
            gamecore.Radar(10, -1);
        }
        else if (type == Envirement.ItemInfo.SHIELD)
        {
            gamecore.Shield(10, -1);
        }
        else if (type == Envirement.ItemInfo.TIMESTOP)
        {
            gamecore.TimeStop(10, -1);
        }
        gamecore.PlaySFX(clip, false, true);
        gameObject.SetActive(false);
    }
    public void CreateFinishied()
    {
        istrigger = false;
    }
    
}
