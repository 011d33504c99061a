/*
 * A pickup that adds air to the balloon when touched. If the game controller accepts the air, the
 * item plays an effect tween, hides its sprites, plays a sound and deactivates itself when the
 * effect's alpha tween ends. If the controller refuses, the item shakes sideways. The istrigger
 * flag controls whether the item can be collected: Init sets it from isDelay, so a delayed item
 * stays locked until an attached TweenPosition or TweenScale finishes and CreateFinishied clears
 * the flag. Update only switches the idle animation on or off based on distance from the main
 * camera.
 */
using UnityEngine;
using System.Collections;

public class AirItem : ItemController {
    public GameObject effobj;
    public SpriteRenderer[] sprites;
    public AudioClip clip;
	public int airCount = 1;
	public bool isDelay;

	private Animation _ani;
    private bool isShake;

    private Transform camTrans;
    private Transform objectTrans;

    void Start() {
		Init();
	}
	
	void OnTriggerStay2D(Collider2D col) {
        // Touches are ignored while the balloon is dead, held or frozen, so the item stays
        // available for a later touch.
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH 
            || gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD
            || gamecore.balloon._state == BalloonController.BalloonState.STATE_FROZEN)
            return;
		if (col.tag.Equals("balloon") && !istrigger) {
			istrigger = true;
			TriggerEvent();
		}
	}

    void Update()
    {
        // Each axis compares a squared distance with 144, so the animation runs only inside a
        // 12-unit box around the camera: dx = 10 gives 100 < 144 (on), dx = 13 gives 169 (off).
        if(((camTrans.position.x - objectTrans.position.x) * (camTrans.position.x - objectTrans.position.x)) < 144f)
        {
            if (((camTrans.position.y - objectTrans.position.y) * (camTrans.position.y - objectTrans.position.y)) < 144f)
            {
                _ani.enabled = true;
            }
            else
                _ani.enabled = false;
        }
        else
            _ani.enabled = false;
    }

    public override void Init() {
		itemname = "Air";
		// With isDelay true the item starts already triggered and can't be collected until a
		// creation tween calls CreateFinishied.
		istrigger = isDelay;
        gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		TweenPosition tp = GetComponent<TweenPosition>();

		if(tp != null)
		    tp.AddOnFinished(new EventDelegate(this, "CreateFinishied"));
        TweenScale ts = GetComponent<TweenScale>();
        if (ts != null)
            ts.AddOnFinished(new EventDelegate(this, "CreateFinishied"));

        _ani = GetComponent<Animation>();
        objectTrans = transform;
        camTrans = Camera.main.transform;
    }

    public override void TriggerEvent() {
        // A false result from GetAir is treated as refusal: the flag is reset so a later touch can
        // retry, and the item only shakes.
        if (gamecore.GetAir (airCount)) {
            effobj.SetActive(true);
            // Finished deactivates the whole item once the effect's alpha tween completes.
            effobj.GetComponent<TweenAlpha>().AddOnFinished(new EventDelegate(this, "Finished"));

            TweenPosition tp = effobj.GetComponent<TweenPosition>();
            tp.ResetToBeginning();
            tp.PlayForward();

            _ani.enabled = false;
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].enabled = false;
            }

            gamecore.PlaySFX(clip);
        } else {
            istrigger = false;
            FullAir();
        }
	}

	public void Finished() {
		gameObject.SetActive(false);
    }

    public void CreateFinishied ()
    {
        istrigger = false;
    }

    public void FullAir()
    {
        // isShake stops repeated touches from starting a second shake while one is running.
        if (!isShake)
            StartCoroutine("ShakeAir");
    }

    IEnumerator ShakeAir()
    {
        isShake = true;

        float power = 0;
        Vector3 vec = Vector3.right;
        Vector3 ovec = transform.localPosition;

        // The item is offset for five frames, alternating right and left, each step 80% of the
        // last: 0.05, -0.04, 0.032, -0.0256, 0.02048. It then snaps back to the saved position.
        power = 0.05f;
        for (int i = 0; i < 5; i++)
        {
            transform.localPosition = ovec + vec * power;
            vec = -vec;
            power *= 0.8f;
            yield return new WaitForEndOfFrame();
        }

        transform.localPosition = ovec;
        isShake = false;
    }
}
