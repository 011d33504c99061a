/*
 * Pickup that adds hearts when the balloon touches it. Init resets its tweens and starts a looping
 * sprite animation. A contact calls the game controller's AddHeart, and on success it plays a
 * sound and runs a collect animation, after which Finished disables the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InfinityFlyHeart : MonoBehaviour {

	public SpriteRenderer sprite;
	public Sprite[] ani_sprites;

	public AudioClip clip;

	/// <summary>
	/// Starts true so nothing is collected before Init; it is set again at collection so later
	/// physics steps don't count the same pickup twice.
	/// </summary>
	private bool istrigger = true;
	private InfinityFlyGameController gamecore;

	public int count = 1;

	void OnTriggerStay2D(Collider2D col)
	{
        // Init must have run before any contact, since this check reads gamecore.
        if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
			return;

        if (col.tag.Equals("balloon") && !istrigger)
		{
			istrigger = true;
			TriggerEvent();
		}
	}

	public void Init()
	{
		gameObject.SetActive(true);
		this.istrigger = false;
		StopAllCoroutines();
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>();
		sprite.GetComponent<TweenPosition>().ResetToBeginning();
		sprite.GetComponent<TweenPosition>().enabled = false;
		sprite.GetComponent<TweenAlpha>().ResetToBeginning();
		sprite.GetComponent<TweenAlpha>().enabled = false;
		sprite.transform.localPosition = Vector3.zero;
		sprite.color = Color.white;
		StartCoroutine("AnimationStart");
	}

	public void TriggerEvent()
	{
		if(gamecore.AddHeart(count))
		{
			gamecore.PlaySFX(clip);
			StartCoroutine("DestroyStart");
		}
		else
		{
			// When AddHeart refuses, the flag clears, and the next physics step that still
			// overlaps retries the pickup.
			istrigger = false;
		}
	}

	public void Finished()
	{		
		StopAllCoroutines();
		gameObject.SetActive(false);

	}

	/// <summary>
	/// Steps the sprite every 6 frames and holds 2.5 s each time it wraps to the first sprite.
	/// </summary>
	IEnumerator AnimationStart()
	{
		bool isBool = true;
		int nowIdx = 0;

		while(isBool)
		{
			for(int i=0; i<6; i++)
			{
				yield return new WaitForEndOfFrame();
			}

			nowIdx++;
			if (nowIdx >= ani_sprites.Length)
			{
				nowIdx = 0;
			}

			sprite.sprite = ani_sprites[nowIdx];

			if (nowIdx == 0)
				yield return new WaitForSeconds(2.5f);
		}
    }

	IEnumerator DestroyStart()
	{
		bool isBool = true;
		float timer = 1f;

		int nowIdx = 0;

		sprite.GetComponent<TweenPosition>().PlayForward();
		sprite.GetComponent<TweenAlpha>().PlayForward();

		while(isBool)
		{
			// The timer falls by 2·deltaTime once per 6-frame step: at 60 fps about 0.033 a step,
			// so around 30 steps and 180 frames (about 3 s). Finished then stops this coroutine.
			timer -= Time.deltaTime * 2f;

			nowIdx++;
			if (nowIdx >= ani_sprites.Length)
			{
				nowIdx = 0;
			}


			sprite.sprite = ani_sprites[nowIdx];

			for(int i=0; i<6; i++)
			{
				yield return new WaitForEndOfFrame();
			}

			if(timer < 0)
			{
				Finished();
			}
		}
	}
}
