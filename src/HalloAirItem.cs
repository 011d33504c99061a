/*
 * Collectible air pickup. When the balloon touches it, it asks the game controller to take
 * airCount air, then hides its sprites and plays an effect that deactivates the object when its
 * fade ends. If the controller refuses, the item shakes instead. istrigger blocks repeat
 * collection, and when isDelay is set it stays on until a spawn tween finishes.
 */
using UnityEngine;
using System.Collections;

public class HalloAirItem : MonoBehaviour 
{
	public string itemname;
	public int airCount = 1;

	protected HalloGameController gamecore;
	protected bool istrigger;
	protected bool isMagnet;

	public GameObject effobj;
	public GameObject ptc;

	public SpriteRenderer[] sprites;

	public AudioClip clip;

	public bool isDelay;

	private Animation _ani;	

	void Start()
	{
		Init();
	}

	void Update()
	{
		Vector3 cameraPosition = camTrans.position;

		// Squared axis offsets are compared with 144, so the animation runs only while the camera
		// is within 12 units on both x and y. For example, dx 10 gives 100 and passes, while dx 13
		// gives 169 and fails.
		if((cameraPosition.x - objectTrans.position.x) * (camTrans.position.x - objectTrans.position.x) < 144f)
		{
			if((cameraPosition.y - objectTrans.position.y) *(camTrans.position.y - objectTrans.position.y) < 144f)
			{
				_ani.enabled = true;
			}
			else
			{
				_ani.enabled = false;
			}
		}
		else
		{
			_ani.enabled = false;
		}
	}

	private void OnTriggerStay2D(Collider2D col) 
	{
		if(gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || 
		   gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD ||
		   gamecore.balloon._state == BalloonController.BalloonState.STATE_FROZEN)   
			return;

		if (col.tag.Equals("balloon") && !istrigger)
		{
			istrigger = true;
			TriggerEvent();
		}
	}

	public void Init()
	{
		itemname = "Air";
		// With isDelay set, collection stays blocked until CreateFinishied runs from a
		// TweenPosition or TweenScale finish.
		istrigger = isDelay;

		if(gamecore == null)
			gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();

		TweenPosition pos = GetComponent<TweenPosition>();
		if(pos != null)
		{
			pos.AddOnFinished(new EventDelegate(this, "CreateFinishied"));
		}
		TweenScale scale = GetComponent<TweenScale>();
		if(scale != null)
		{
			scale.AddOnFinished(new EventDelegate(this, "CreateFinishied"));
		}

		_ani = GetComponent<Animation>();
		objectTrans = transform;
		camTrans = Camera.main.transform;
		
		gameObject.SetActive(true);
		for(int i=0;i<sprites.Length;i++)
		{
			sprites[i].enabled = true;
		}
	}
	
	public void TriggerEvent()
	{
		if(gamecore.GetAir(airCount))
		{
			effobj.SetActive(true);
			effobj.GetComponent<TweenAlpha>().AddOnFinished(new EventDelegate(this, "Finished"));
			TweenPosition te = effobj.GetComponent<TweenPosition>();
			te.ResetToBeginning();
			te.PlayForward();
			
			for(int i=0;i<sprites.Length;i++)
			{
				sprites[i].enabled = false;
			}

			//// sfx ////
			gamecore.PlaySFX(clip);
			////////////
		}
		else
		{
			// Clearing the flag lets the next trigger-stay call retry, and isShake keeps shakes
			// from stacking.
			istrigger = false;
			
			FullAir();
		}
	}

	public void Finished()
	{
		gameObject.SetActive(false);
	}

	public void CreateFinishied()
	{
		istrigger = false;
	}

	bool isShake;
	public void FullAir()
	{
		if(!isShake)
		{
			StartCoroutine("ShakeAir");
		}
	}

	Transform camTrans;
	Transform objectTrans;

	IEnumerator ShakeAir()
	{
		isShake = true;
		
		float power=0;
		
		Vector3 vec = Vector3.right;
		Vector3 ovec = transform.localPosition;
		
		power=0.05f;
		// Ten steps, 0.016 s apart, alternate sides with amplitude 0.05, 0.045, 0.0405 and so on,
		// then the item returns to its start position.
		for(int i=0;i<10;i++)
		{
			transform.localPosition = ovec + vec*power;
			vec=-vec;
			power*=0.9f;
			yield return new WaitForSeconds(0.016f);		
		}
		transform.localPosition = ovec;
		
		isShake = false; 
	}
}
