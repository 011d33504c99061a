/*
 * Gem pickup that, on balloon contact, adds its gem value as a bonus through GameController, plays
 * a sound, spawns a floating "+N" count label and hides itself.
 */
using UnityEngine;

public class GemItem : ItemController {
    public SpriteCount CountEffect;
    public int gem;
    public AudioClip clip;
	void Start ()
    {
        Init();
	}
    void Update()
    {
    }
    void OnTriggerStay2D(Collider2D col)
    {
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
        itemname = "Gem";
        istrigger = false;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
    }
    public override void TriggerEvent()
    {
        gamecore.AddBonusGem(gem);
        gamecore.PlaySFX(clip, false, true);

        // The text is written into the template before cloning, so the clone carries it; for
        // example, gem 5 shows "+5".
        CountEffect.count = "+" + gem.ToString();
        var comp = GameObject.Instantiate(CountEffect.gameObject);
        comp.name = "GemEffect";
        // The clone is detached from any parent and tweens from the gem's position to 2 units
        // above it.
        comp.transform.parent = null;
        comp.transform.position = this.transform.position;
        comp.GetComponent<TweenPosition>().from = this.transform.position;
        comp.GetComponent<TweenPosition>().to = this.transform.position + Vector3.up * 2.0f;
        Finished();
    }
    public void Finished()
    {
        gameObject.SetActive(false);
    }
}
