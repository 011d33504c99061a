/*
 * A pickup that gives the balloon hearts. On contact it asks the game controller to add count, and
 * only if that succeeds does it play the sound and fly off before hiding itself; a refused add
 * rearms it for the next frame of contact. While idle it steps through ani_sprites every six
 * frames and pauses 2.5 s each time it wraps to the first sprite.
 */
using UnityEngine;
using System.Collections;

public class HalloHeart : MonoBehaviour {

	public int count = 1;

	public SpriteRenderer sprite;
	public Sprite[] ani_sprites;

	public AudioClip clip;

	bool istrigger = true;

	HalloGameController gamecore;

	public bool isDelay;

	void Start ()
	{
		Init ();
	}

	void OnTriggerStay2D(Collider2D col)
	{
		if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
		{
			return;
		}
		if (col.tag.Equals("balloon") && !istrigger)
		{
			istrigger = true;
			TriggerEvent();
		}
	}

	public void Init()
	{
		// With isDelay true the pickup starts blocked, and within this class only a refused
		// TriggerEvent unblocks it.
		istrigger = isDelay;
		gamecore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<HalloGameController> ();
		StartCoroutine ("AnimationStart");
	}

	public void TriggerEvent()
	{
		if (gamecore.AddHeart(count))
		{
			gamecore.PlaySFX(clip);
			StartCoroutine("DestroyStart");
		}
		else
		{
			istrigger = false;
		}
	}

	public void Finished()
	{
		this.gameObject.SetActive(false);
	}

	IEnumerator AnimationStart ()
	{
		bool b = true;
		int idx = 0;
		while (b)
		{
			for (int i = 0; i < 6; i += 1)
			{
				yield return new WaitForEndOfFrame ();
			}
			idx += 1;
			if (idx >= ani_sprites.Length)
			{
				idx = 0;
			}
			sprite.sprite = ani_sprites[idx];
			if (idx == 0)
			{
				yield return new WaitForSeconds (2.5f);                
			}
		}
	}

	IEnumerator DestroyStart()
	{
		bool b = true;
		float timer = 1.0f;
		int idx = 0;
		sprite.GetComponent<TweenPosition>().PlayForward();
		sprite.GetComponent<TweenAlpha>().PlayForward();
		while (b)
		{
			// timer falls by 2 per second but is only checked every six frames, so the object
			// hides after roughly 0.5 s.
			timer -= Time.deltaTime * 2.0f;
			idx += 1;
			if (idx >= ani_sprites.Length)
			{
				idx = 0;
			}
			sprite.sprite = ani_sprites[idx];
			for (int i = 0; i < 6; i += 1)
			{
				yield return new WaitForEndOfFrame ();
			}

            if (timer < 0)
			{
				Finished();
			}
		}
	}

    
}
