/*
 * Runs the player balloon's physics and state changes in this game mode. Init must run first: it
 * finds the game controller, caches the body, animator and renderer, and loads the animator chosen
 * for the selected avatar. Collisions and calls from hazards (StartDamage, SetDeath, SetFrozen,
 * OilShower) move _state. Each of these checks for states it must not interrupt. FixedUpdate turns
 * the current state into forces, and Update times the hold and immortal states. Coroutines time
 * the oil tint and the freeze, counting only time while the game is not paused.
 */
using UnityEngine;
using System.Collections;

public class HalloBalloonController : BalloonController
{
	HalloGameController mcore;

	public
	override void Init ()
	{
		mcore = GameObject.FindGameObjectWithTag ("GameController").GetComponent<HalloGameController> ();
		this.body = GetComponent<Rigidbody2D> ();
		this.ani = GetComponent<Animator> ();
		this.sprite = GetComponent<SpriteRenderer> ();
		rage = GetComponent<RageConstraint> ();
		// The min and max share the follower's current x and z, so only y gets a range, from -4.5
		// to 4.5.
		if (rage != null) {
			rage.isLimitPos = true;
			rage.minPos = new Vector3 (rage.Follower.transform.position.x, -4.5f, rage.Follower.transform.position.z);
			rage.maxPos = new Vector3 (rage.Follower.transform.position.x, 4.5f, rage.Follower.transform.position.z);
		}
		_state = BalloonState.STATE_IDLE;
		isControll = false;
		isalert = false;
		string pth = Envirement.Instance.GetSelectAvatar ().animatorPath;

		this.ani.runtimeAnimatorController = Resources.Load (pth, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
		body.isKinematic = true;
		// The starting gravity is kept so that SetDeath can restore it after STATE_HOLD has set
		// gravity to zero.
		gravityscale = this.body.gravityScale;
		// These multiply in place, so each Init call compounds: speed 2 with moveSpeed 1.5 becomes
		// 3 on the first call and 4.5 on the second.
		speed *= mcore.moveSpeed;
		boosterSpeed *= mcore.moveSpeed;
	}

	void FixedUpdate ()
	{
		if (isPause) {
			// The constraint is switched off while paused and switched back on by the block below
			// on the first unpaused physics step.
			if (rage != null)
				rage.enabled = false;
			return;
		}
		if (_state == BalloonState.STATE_CLEAR) {
			SetBalloonControll (false);
		} else if ((_state == BalloonState.STATE_DEATH) &&
            (deathTimer <= 3f)) {
			deathTimer += Time.deltaTime;
			if (deathTimer > 3f) {
                body.AddForce (Vector2.zero, ForceMode2D.Force);
				damageParticle.emissionRate = 0f;
			} else {
				body.AddForce (new Vector2 (damageVec.x, damageVec.y) * speed * 3f, ForceMode2D.Force);
			}

		} else if (_state == BalloonState.STATE_DAMAGE) {
			// The direction from prevPos, the hit object's position set in StartDamage, to the
			// balloon adds a small push away from what hit it.
			Vector2 delta = (transform.position - prevPos).normalized;
			body.AddForce (new Vector2 (damageVec.x, damageVec.y) * speed * 2.5f + delta * speed * 0.5f, ForceMode2D.Force);
		}	
		/**
		 * 밧줄 리지드바디 위치 보정
		 **/
		if (rage != null) {
			if(rage.enabled == false) 
				rage.enabled = true;
			// Snap scales with speed and is clamped: speed 10 gives 4, speed 0.1 gives 0.04 which
			// becomes 0.2, and speed 100 gives 40 which becomes 20.
			rage.PositionSnap = Mathf.Clamp (Vector2.Distance (body.velocity, Vector2.zero) * 0.4f, 0.2f, 20f);
		}
	}

	void Update ()
	{
		if (isPause)
			return;
		if (_state == BalloonState.STATE_HOLD) {
			body.gravityScale = 0f;
			body.AddForce (Vector2.zero, ForceMode2D.Impulse);
		}
		
		if (_state == BalloonState.STATE_IMMORTAL) {
			// Immortality lasts 3 seconds of unpaused Update time. Then the layer, state, blink
			// tween and colour return to normal.
			immortalTimer += Time.deltaTime;
			if (immortalTimer > 3f) {
                immortalTimer = 0.0f;
                gameObject.layer = LayerMask.NameToLayer ("Balloon");
				_state = BalloonState.STATE_IDLE;
				TweenAlpha alpha = gameObject.GetComponent<TweenAlpha> ();
				if (alpha != null)
					alpha.enabled = false;
				gameObject.GetComponent<SpriteRenderer> ().color = Color.white;
			}
		}
	}

	void OnCollisionEnter2D (Collision2D col)
	{
		// Branches are checked in order. A death collider ends the game unless the balloon is
		// already dead. A Damage tag starts damage. Any other contact while damaged, with isdamage
		// false, ends the damage. Contacts while dead pick a new random drift direction.
		if (col.gameObject.tag.Equals ("DeathCollider") && _state != BalloonState.STATE_DEATH) {
			mcore.SetGameOver();
			mcore.hud.ArrowUISet (true, Vector3.zero, Vector3.zero);
			mcore.hud.ArrowRUISet (true, Vector3.zero, Vector3.zero);
		} else if (col.gameObject.tag.Equals ("Damage")
		         && _state != BalloonState.STATE_DAMAGE) {
			StartDamage (col.transform.position);
			mcore.hud.ArrowUISet (true, Vector3.zero, Vector3.zero);
			mcore.hud.ArrowRUISet (true, Vector3.zero, Vector3.zero);
		} else if(_state == BalloonState.STATE_DAMAGE && isdamage == false){
			// Stopping by name works here because StartDamage starts this coroutine with the
			// string overload.
			StopCoroutine ("DamageForceCel");
			damageParticle.emissionRate = 0f;
			if (isalert) {
				ani.Play ("balloonAlert");
			} else {
				ani.Play ("balloonNormal");
			}
			_state = BalloonState.STATE_IDLE;
		} else if(_state == BalloonState.STATE_DEATH){
			damageVec = new Vector3(Random.Range(-1f,1f),Random.Range(-1f,1f),0f);
		}
	}

	/**
	 * 몬스터 충돌시 전용, DAMAGE 상황시 조작불가
	 **/
	public override
	void StartDamage (Vector3 objVec)
	{
		if (_state == BalloonState.STATE_DEATH ||
		    _state == BalloonState.STATE_DAMAGE ||
		    _state == BalloonState.STATE_IMMORTAL ||
		    _state == BalloonState.STATE_FROZEN ||
		    isShield)
			return;

		if (Envirement.Instance.isVibrate) {
			Handheld.Vibrate ();
		}
		
		shockSprite.SetActive (false);
		// prevPos holds the hit object's position, and FixedUpdate reads it for the damage push.
		prevPos = objVec;
		_state = BalloonState.STATE_DAMAGE;
		ani.Play ("balloonBlow");	
		damageParticle.emissionRate = 30f;
	
		// Only isVoice values 0 and 1 play a voice; the damage sound below plays either way.
		if (Envirement.Instance.isVoice == 0) {
			mcore.PlaySFX (SFXController.SFXTYPE.VOICE_DAMAGE, false, false);
		} else if (Envirement.Instance.isVoice == 1) {
			mcore.PlaySFX (SFXController.SFXTYPE.VOICE2_DAMAGE, false, false);
		}
		mcore.PlaySFX (damage_bgm, false, true);
		StartCoroutine ("DamageForceCel");	
	}

	/**
	 * 모든 상황에서 조작불가
	 **/
	public override
	void SetDeath (Vector3 v)
	{
		
		// Death is ignored while immortal or frozen, as well as when already dead or cleared, but
		// a damaged balloon can still die.
		if (_state == BalloonState.STATE_DEATH ||
		    _state == BalloonState.STATE_CLEAR ||
		    _state == BalloonState.STATE_IMMORTAL ||
		    _state == BalloonState.STATE_FROZEN)
			return;

        _state = BalloonState.STATE_DEATH;
		if (Envirement.Instance.isVoice == 0) {
			mcore.PlaySFX (SFXController.SFXTYPE.VOICE_DEATH, false, false);
		}
		if (Envirement.Instance.isVoice == 1) {
			mcore.PlaySFX (SFXController.SFXTYPE.VOICE2_DEATH, false, false);
		}
		mcore.PlaySFX (death_bgm, false, true);
		sprite.color = Color.white;
		frozenSprite.SetActive (false);
		cementSprite.SetActive (false);
		shockSprite.SetActive (false);
		timestopTimer = timestopTime;
		shieldTimer = shieldTime;
		radarTimer = radarTime;
		speedupTimer = speedupTime;
		magnetTimer= magnetTime;
	
		ani.Play ("balloonDeath");


		deathTimer = 0f;
		// This undoes the zero gravity a hold may have set, so the dead balloon falls.
		body.gravityScale = gravityscale;
		damageParticle.emissionRate = 30f;
		// A zero vector means no direction was given, so each of x and y is drawn from -1 to 1.
		if (v == Vector3.zero) {
			damageVec = new Vector3 (Random.Range (-1f, 1f), Random.Range (-1f, 1f), 0f);
		} else {
			damageVec = v;
		}
	}

	public override
	void ConsumeAir ()
	{
		// At 10 air or more, a bubble rises 1.5 units and fades. Above 0 but below 10, the alert
		// shows instead. At 0 or less, the alert is hidden.
		if (mcore.air >= 10) {
			TweenPosition tp = airbubble1.GetComponent<TweenPosition> ();
			tp.from = Vector3.zero;
			tp.to = Vector3.up * 1.5f;
			tp.ResetToBeginning ();
			tp.PlayForward ();
			TweenAlpha ta = airbubble1.GetComponent<TweenAlpha> ();
			ta.ResetToBeginning ();
			ta.PlayForward ();
			airbubbleAlort.SetActive (false);
		} else if (mcore.air > 0 && mcore.air < 10) {
			airbubbleAlort.SetActive (true);
		} else
			airbubbleAlort.SetActive (false);
	}

	public virtual
	void OilShower ()
	{
		if (_state == BalloonState.STATE_IMMORTAL ||
		    _state == BalloonState.STATE_DEATH ||
		    _state == BalloonState.STATE_CLEAR ||
		    isShield ||
		    _state == BalloonState.STATE_FROZEN)
			return;

		// Restarting the coroutine means a second oil hit starts the 5-second count again.
		StopCoroutine ("OilCoroutine");
		StartCoroutine ("OilCoroutine");
	}

    public IEnumerator OilCoroutine()
    {
        float t = 5f;
        float st = 5f;
        isOil = true;
        while (t > 0f)
        {
            if (mcore.isPause == false)
            {
                t -= Time.deltaTime;
            }
            // The tint moves from (0.5, 0.4, 0.4) toward (1, 0.9, 0.9). At 2.5 seconds left it is
            // (0.75, 0.65, 0.65). After the loop it is set to white.
            sprite.color = new Color(0.5f + (0.5f * ((st - t) / st)),
                0.4f + (0.5f * ((st - t) / st)),
                0.4f + (0.5f * ((st - t) / st)), 1f);

            // Gaining a shield ends the oil effect on the next frame.
            if (isShield)
                t = 0;
            yield return new WaitForEndOfFrame();
        }
        sprite.color = Color.white;
        isOil = false;
    }

	/// <summary>
	/// This and the following item overrides have empty bodies, so these pickups take no action on
	/// this balloon.
	/// </summary>
	public override
	void GetChargerAir (int count)
	{
	
	}

    public override
    void GetSpeedUp(float t)
    {

    }

	public override
	void GetShield (float t)
	{
	
	}

	public override
	void GetTimeStop (float t)
	{
	
	}

	public override
	void GetMagnet (float t)
	{
	
	}

	public override
	void GetRadar (float t)
	{
	
	}


	public virtual
	void SetFrozen (float timer,bool isFrozen = true)
	{		
		// A hold also blocks freezing. A damage push still running is stopped before the freeze
		// takes over.
		if (_state == BalloonState.STATE_DEATH || _state == BalloonState.STATE_HOLD ||
            _state == BalloonState.STATE_IMMORTAL || _state == BalloonState.STATE_FROZEN ||
		    isShield)
			return;
		
		if (_state == BalloonState.STATE_DAMAGE && isdamage == false) {
			StopCoroutine ("DamageForceCel");
		}	
		
		damageParticle.emissionRate = 0f;
		_state = BalloonState.STATE_FROZEN;
		// Mass goes to 2 while frozen, and FrozenEvent sets it back to 0.2. isFrozen picks the ice
		// sprite over the cement one.
		body.mass = 2f;
		if(isFrozen)
		frozenSprite.SetActive (true);
		else
		cementSprite.SetActive(true);
		ani.Play ("balloonBlow");
		StartCoroutine (FrozenEvent (timer,isFrozen));
		
	}

	IEnumerator FrozenEvent(float timer,bool isFrozen){
        float t = 0f;
        // This counts only unpaused time up to the given duration before releasing the balloon.
        while (t < timer) {
            if (mcore.isPause == false)
            {
                t += Time.deltaTime;
            }
            yield return new WaitForEndOfFrame();
        }
		_state = BalloonState.STATE_IDLE;
		body.mass = 0.2f;
		
		if(isFrozen)
		frozenSprite.SetActive (false);
		else
		cementSprite.SetActive(false);
		if (isalert) {
			ani.Play ("balloonAlert");
		} else {
			ani.Play ("balloonNormal");
		}
		yield return new WaitForEndOfFrame ();
		_state = BalloonState.STATE_IDLE;
	}

	void PlayItemCountClip()
	{
		// StopItemCountClip stops this same clip.
		mcore.PlaySFX (itemCount_bgm, true,true);
	}

	void StopItemCountClip()
	{
		mcore.StopSFX (itemCount_bgm);
	}
}
