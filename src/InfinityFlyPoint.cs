/*
 * Score pickup collected when the balloon touches it. Init restores the sprite to the position
 * saved in Start and restarts its animation after an optional delay. A contact calls the game
 * controller's GetPoint, and on success it plays a sound and runs a short collect animation, after
 * which Finished disables the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InfinityFlyPoint : MonoBehaviour {

	public SpriteRenderer sprite;
	public Sprite[] ani_sprites;

	public AudioClip clip;

	/// <summary>
	/// When set, Init leaves istrigger true, which keeps OnTriggerStay2D from collecting this
	/// point.
	/// </summary>
	public bool isDelay;

	private bool istrigger = true;
	private InfinityFlyGameController gamecore;
	private float wait = 0;

	private Vector3 originPos;
	public int count = 1;
	// Use this for initialization

	void Start()
	{
		originPos = sprite.transform.localPosition;
	}
	void OnTriggerStay2D(Collider2D col)
	{
		if (gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH)
			return;

		if (col.tag.Equals("balloon") && !istrigger)
		{
			istrigger = true;
			TriggerEvent();
		}
	}

	public void Init(float _w = 0)
	{
        
        istrigger = isDelay ? true : false;
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>();
		sprite.transform.localPosition = this.originPos;
		sprite.color = Color.white;
		sprite.GetComponent<TweenPosition>().ResetToBeginning();
		sprite.GetComponent<TweenAlpha>().ResetToBeginning();
		this.wait = _w;
		// Stops the old animation first, so calling Init again never runs two animation loops at
		// once.
		StopAllCoroutines();
        StartCoroutine("AnimationStart");
	}

	public void TriggerEvent()
	{
		// If GetPoint returns false, istrigger stays true, so this point is not retried while it
		// overlaps.
		if(gamecore.GetPoint(count))
		{
			gamecore.PlaySFX(clip);
			StartCoroutine("DestroyStart");
		}
	}

	public void Finished()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Waits the delay given to Init, then steps the sprite every 2 frames and holds 2 s each time
	/// it wraps to the first sprite.
	/// </summary>
	IEnumerator AnimationStart()
	{
		yield return new WaitForSeconds (this.wait);
		bool isBool = true;
		int nowIdx = 0;

		while(isBool)
		{
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();

			nowIdx++;
			if (nowIdx >= ani_sprites.Length)
			{
				nowIdx = 0;
			}

			sprite.sprite = ani_sprites[nowIdx];

			if (nowIdx == 0)
				yield return new WaitForSeconds(2f);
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
			// The timer falls by 2·deltaTime once per 2-frame step: at 60 fps about 30 steps,
			// roughly 60 frames or 1 s, before the object is disabled and the loop ends.
			timer -= Time.deltaTime * 2f;

			nowIdx++;
			if (nowIdx >= ani_sprites.Length)
			{
				nowIdx = 0;
			}


			sprite.sprite = ani_sprites[nowIdx];

			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();

			if(timer < 0)
			{
				Finished();
				isBool = false;
			}
		}
	}
}
