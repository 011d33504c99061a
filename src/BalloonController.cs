/*
 * Drives the player balloon as a state machine. BalloonState decides which input and physics
 * apply. Update runs the timed item effects, and FixedUpdate pushes the body back while it is
 * damaged or dying. Other code changes state through entry points such as StartDamage, SetHold,
 * SetFrozen, SetDeath and SetImmortal, and each one first returns early from states it must not
 * interrupt. Init must run before any other call, because it looks up the GameController and the
 * Rigidbody2D, Animator and SpriteRenderer, and it scales both speeds. While SetPause(true) is in
 * effect, both update loops stop, the animator freezes and control is withdrawn.
 */
using UnityEngine;
using System.Collections;

/*風船のすべての動きを管理*/
public class BalloonController : MonoBehaviour
{
	/// <summary>
	/// Each state limits which entry points act. For example, IMMORTAL makes StartDamage, SetHold,
	/// SetShock, SetFrozen, SetDeath and OilShower return without effect.
	/// </summary>
	public enum BalloonState {
		STATE_IDLE,
		STATE_HOLD,
		STATE_FROZEN,
		STATE_DAMAGE,
		STATE_IMMORTAL,
		STATE_DEATH,
		STATE_CLEAR
	};

	/// <summary>
	/// Public, so other components can read it. Writing it directly skips the layer, gravity and
	/// animation changes that the setter methods make.
	/// </summary>
	public BalloonState _state;
	/// <summary>
	/// Set in Init. Almost every method dereferences it, so no method may be called before Init.
	/// </summary>
	private GameController core;

	public Rigidbody2D body;
	protected SpriteRenderer sprite;
	protected Animator ani;
	public CircleCollider2D collider;

	public TriggerCheck tileCheck;

	/// <summary>
	/// Force magnitude used by AddForce and by the knockback. GetSpeedUp swaps it with
	/// boosterSpeed, and the speed-up expiry in Update swaps them back.
	/// </summary>
	public float speed = 5.0f;
	public float boosterSpeed = 10.0f;

    [SerializeField]
    protected GameObject magnetTrigger;

	//=============================
	// エフェクト用の変数
	//=============================
    [SerializeField]
    protected GameObject       airbubble1;
    [SerializeField]
    protected GameObject       airbubbleAlort;
    [SerializeField]
	protected ParticleSystem   damageParticle;

	[SerializeField]
    protected GameObject frozenSprite;

    [SerializeField]
    protected GameObject cementSprite;

    [SerializeField]
    protected GameObject shockSprite;

	[SerializeField]
	protected RageConstraint rage;

	protected float effTimer;

	[SerializeField]
	protected GameObject effectObject;

	[SerializeField]
	protected GameObject countEffect;

	[SerializeField]
	protected GameObject chargerEffect;

	[SerializeField]
	protected GameObject speedUpEffect;

	[SerializeField]
	protected GameObject shieldEffect;

	[SerializeField]
	protected GameObject timestopEffect;

	[SerializeField]
	protected GameObject magnetEffect;

	[SerializeField]
	protected GameObject radarEffect;

	[SerializeField]
	protected GameObject airEffect;

	[SerializeField]
	protected GameObject waterEffect;

	/// <summary>
	/// Each timed item uses the same four fields: the spawned effect object, an active flag, the
	/// total duration and the elapsed time. Update adds to the elapsed time and ends the item once
	/// it exceeds the duration.
	/// </summary>
	protected GameObject speedupObj;
	protected bool isSpeedUp;
	protected float speedupTime;
	protected float speedupTimer;

	protected GameObject shieldObj;
	public bool isShield;
	protected float shieldTime;
	protected float shieldTimer;

	protected GameObject timestopObj;
	protected bool isTimestop;
	protected float timestopTime;
	protected float timestopTimer;

	protected GameObject magnetObj;
	protected bool isMagnet;
	protected float magnetTime;
	protected float magnetTimer;

	protected GameObject radarObj;
	protected bool isRadar;
	protected float radarTime;
	protected float radarTimer;


	[SerializeField]
	protected AudioClip damage_bgm;
	[SerializeField]
	protected AudioClip death_bgm;

	[SerializeField]
	protected AudioClip itemCount_bgm;

	//=============================
	// 風船の動作に関係する変数
	//=============================
	protected float immortalTimer;
	/// <summary>
	/// Reset to 0 by SetDeath and counted up in FixedUpdate. The death push stops once it passes 3
	/// seconds.
	/// </summary>
	protected float deathTimer;
	public bool isOil;
	protected bool isPause;	
	/// <summary>
	/// Position of the damage source given to StartDamage. The knockback direction is taken away
	/// from it.
	/// </summary>
	protected Vector3 prevPos = Vector3.zero;
	/// <summary>
	/// Knockback direction. During damage DamageForceCel rotates it; during death it is the vector
	/// given to SetDeath or a random one.
	/// </summary>
	protected Vector3 damageVec = Vector3.zero;
	protected bool isControll;
	protected bool isalert;
	/// <summary>
	/// True only for the first 0.15 s after a hit. During that window, collisions, SetHold,
	/// SetShock and SetFrozen leave the damage coroutine running.
	/// </summary>
	protected bool isdamage;
	/// <summary>
	/// Gravity scale captured in Init. It is restored after hold or shock has set gravity to zero.
	/// </summary>
	protected float gravityscale = 1.0f;
	/// <summary>
	/// While set, FixedUpdate ties PositionSnap to the distance from the main camera instead of the
	/// velocity. It clears the flag once the camera is within one unit.
	/// </summary>
	public bool isWarp;

	void FixedUpdate() {
		// When paused, rage is disabled and no force is applied. It is re-enabled on the first
		// unpaused step.
		if ( isPause ) {
			if ( rage != null )
				rage.enabled = false;
			return;
		}
		if ( _state == BalloonState.STATE_CLEAR ) {
			// Repeated on every physics step in CLEAR, which also keeps the body kinematic.
			SetBalloonControll (false);
		} else if (_state == BalloonState.STATE_DEATH && deathTimer <= 3.0f) {
			// The death push lasts 3 seconds. The step that crosses 3 s adds zero force and stops
			// the particles, and after that the condition no longer matches.
			deathTimer += Time.deltaTime;
			if ( deathTimer > 3.0f ) {
				body.AddForce ( Vector2.zero );
				damageParticle.emissionRate = 0.0f;
			} else {
				// With speed 5 and damageVec (1,0), this is a force of (15,0) on each step.
				body.AddForce (new Vector2 (damageVec.x, damageVec.y) * speed * 3.0f);
			}
		} else if (_state == BalloonState.STATE_DAMAGE) {
			// v points away from the damage source. The force is 2.5×speed along the rotating
			// damageVec plus 0.5×speed along v.
			Vector2 v = (transform.position - prevPos).normalized;
			body.AddForce (new Vector2 (damageVec.x, damageVec.y) * speed * 2.5f + v * speed * 0.5f);
		}

		if ( rage != null ) {
			if ( !rage.enabled )
				rage.enabled = true;
			if ( isWarp == false )
				rage.PositionSnap = Mathf.Clamp( Vector2.Distance( body.velocity, Vector3.zero )*0.4f, 0.2f, 20.0f );
			else {
				// 0.2 times the camera distance, clamped to 0.2–10, so a gap of 20 gives 4.
				rage.PositionSnap = Mathf.Clamp (Vector2.Distance (Camera.main.transform.position, transform.position ) * 0.2f, 0.2f, 10.0f );
				if ( Vector2.Distance (Camera.main.transform.position, transform.position) < 1.0f )
					isWarp = false;
			}
		}
	}

	void Update() {
		// Returning here freezes every item timer and the immortality countdown during pause.
		if ( isPause )
			return;
		
		if ( _state == BalloonState.STATE_HOLD ) {
			body.gravityScale = 0.0f;
			body.AddForce (Vector3.zero, ForceMode2D.Impulse);
		}

		if ( _state == BalloonState.STATE_IMMORTAL ) {
			// On expiry the object returns to the Balloon layer, goes IDLE, stops the blink tween
			// and is reset to opaque white.
			immortalTimer -= Time.deltaTime;
			if ( immortalTimer < 0.0f ) {
				immortalTimer = 0.0f;
				gameObject.layer = LayerMask.NameToLayer( "Balloon" );
				_state = BalloonState.STATE_IDLE;
				TweenAlpha t = gameObject.GetComponent<TweenAlpha>();
				if (t != null)
					t.enabled = false;
				gameObject.GetComponent<SpriteRenderer> ().color = Color.white;
			}
		}

		if ( isSpeedUp ) {
			speedupTimer += Time.deltaTime;
			if (speedupObj != null) {
				// The animator runs at speed 1 until 5 s before expiry, then speeds up toward 5.
				// For a 10 s item at 7 s elapsed, 7 − (10 − 5) = 2.
				speedupObj.GetComponent<Animator> ().speed = Mathf.Clamp ( speedupTimer - (speedupTime-5.0f), 1.0f, 5.0f );
			}
			if ( speedupTimer > speedupTime ) {
				Destroy( speedupObj );
				StopItemCountClip ();
				isSpeedUp = false;
				// Swaps back the speeds that GetSpeedUp exchanged, restoring the normal force.
				float x = speed;
				speed = boosterSpeed;
				boosterSpeed = x;
			}
		}

		if ( isShield ) {
			shieldTimer += Time.deltaTime;
			if (shieldObj != null) {
				shieldObj.GetComponent<Animator> ().speed = Mathf.Clamp ( shieldTimer - (shieldTime-5.0f), 1.0f, 5.0f );
			}
			if ( shieldTimer > shieldTime ) {
				Destroy( shieldObj );
				StopItemCountClip ();
				isShield = false;
			}
		}

		if ( isMagnet ) {
			magnetTimer += Time.deltaTime;
			if (magnetObj != null) {
				magnetObj.GetComponent<Animator> ().speed = Mathf.Clamp ( magnetTimer - (magnetTime-5.0f), 1.0f, 5.0f );
			}
			if ( magnetTimer > magnetTime ) {
				Destroy( magnetObj );
				// The magnet trigger is switched off together with its effect object.
				magnetTrigger.SetActive( false );
				StopItemCountClip ();
				isMagnet = false;
			}
		}

		if ( isTimestop ) {
			timestopTimer += Time.deltaTime;
			if (timestopObj != null) {
				timestopObj.GetComponent<Animator> ().speed = Mathf.Clamp ( timestopTimer - (timestopTime-5.0f), 1.0f, 5.0f );
			}
			if ( timestopTimer > timestopTime ) {
				// Ends the time stop in the GameController that GetTimeStop started.
				core.SetTimeStop( false );
				Destroy( timestopObj );
				StopItemCountClip ();
				isTimestop = false;
			}
		}

		if ( isRadar ) {
			radarTimer += Time.deltaTime;
			if (radarObj != null) {
				radarObj.GetComponent<Animator> ().speed = Mathf.Clamp ( radarTimer - (radarTime-5.0f), 1.0f, 5.0f );
				// Vector3.Angle is unsigned, so the angle is negated when the nearest flower lies
				// to the right. A negative Z rotation turns the radar clockwise toward it.
				float ang = Vector3.Angle ( Vector3.up, (core.GetNearFlower().transform.position - gameObject.transform.position).normalized );
				if ( (core.GetNearFlower().transform.position - gameObject.transform.position).x > 0.0f )
					ang = -ang;
				radarObj.GetComponent<RadarController>().rotZ = ang;
			}
			if ( radarTimer > radarTime ) {
				Destroy( radarObj );
				StopItemCountClip ();
				isRadar = false;
			}
		}

	}

	void OnCollisionEnter2D( Collision2D col) {
		// After the first 0.15 s of damage, any collision ends the knockback: it stops the
		// coroutine and the particles, and returns to IDLE.
		if ( _state == BalloonState.STATE_DAMAGE && !isdamage ) {
			StopCoroutine( "DamageForceCel" );
			damageParticle.emissionRate = 0.0f;
			if (isalert)
				ani.Play ("balloonAlert");
			else
				ani.Play ("balloonNormal");
			_state = BalloonState.STATE_IDLE;
		} else if (_state == BalloonState.STATE_DEATH ) {
			// During death, each collision picks a new random push direction, so the body bounces
			// about.
			damageVec = new Vector3( Random.Range( -1.0f, 1.0f), Random.Range( -1.0f, 1.0f), 0 );
		}
	}

	// ========================================
	/*アニメーションをセットする*/
	// ========================================	
	public void SetAnimation( string s ) {
		// Keeps the death animation from being replaced.
		if ( _state == BalloonState.STATE_DEATH )
			return;
		ani.Play( s );
	}

	/*初期化*/
	public virtual void Init() {
		// Requires an object tagged GameController.
		core = GameObject.FindGameObjectWithTag( "GameController").GetComponent<GameController>();
		body = GetComponent<Rigidbody2D> ();
		ani = GetComponent<Animator>();
		sprite = GetComponent<SpriteRenderer>();
		rage = GetComponent<RageConstraint> ();

		_state = BalloonState.STATE_IDLE;
		isControll = false;
		isalert = false;
		// Loads the animator controller from the Resources path of the avatar selected in
		// Envirement.
		ani.runtimeAnimatorController = Resources.Load( Envirement.Instance.GetSelectAvatar().animatorPath, typeof(RuntimeAnimatorController))as RuntimeAnimatorController;
		// The body stays kinematic until SetBalloonControll(true).
		body.isKinematic = true;
		gravityscale = body.gravityScale;

		// Multiplies the speeds in place, so each further Init call scales them again.
		speed *= core.moveSpeed;
		boosterSpeed *= core.moveSpeed;
	}

	// ========================================
	/*移動処理*/
	// ========================================	
	public void AddForce( Vector3 pos ) {
		// pos is a screen position. Input is ignored without control and while dying, held or
		// damaged.
		if ( isControll == false || _state == BalloonState.STATE_DEATH || 
			_state == BalloonState.STATE_HOLD || _state == BalloonState.STATE_DAMAGE ||
			_state == BalloonState.STATE_HOLD )
			return;
		// Points from the touch to the balloon in screen space, pushing the balloon away from the
		// touch. Balloon at (400,300) and touch at (400,200) gives (0,100), normalized to (0,1)
		// times speed, which is upward.
		Vector3 vec = Camera.main.WorldToScreenPoint(transform.position ) - pos;
		vec.z = 0;
		vec.Normalize();
		vec *= speed;

		body.AddForce (new Vector2 (vec.x, vec.y));
		// Torque follows the horizontal part of the push, so sideways input tilts the balloon.
		body.AddTorque (vec.x*0.05f);
	}

	// ========================================
	/*操作可能フラグをセットする*/
	// ========================================	
	public void SetBalloonWeight( float w ) {
		// Adds w to the current scale and keeps it within 1–3. Starting at 1 with w = 2.5 gives 3;
		// a negative w never brings it below 1.
		body.gravityScale = Mathf.Clamp( body.gravityScale + w, 1.0f, 3.0f);
	}

	public void SetBalloonControll( bool b ) {
		// Control and physics go together: without control the body is kinematic.
		isControll = b;
		body.isKinematic = !b;
	}

	// ========================================
	/*続きからのセットアップ*/
	// ========================================	
	public void Continue() {
		// Revives after death. SetImmortal overwrites the DEATH state, then gravity, control and
		// the normal look are restored.
		SetImmortal ();
		body.gravityScale = gravityscale;
		SetBalloonControll( true );
		ani.Play ("balloonNormal");
		ani.SetBool("alert", false);
		isalert = false;
	}

	// ========================================
	/*クリアアニメーション*/
	// ========================================	
	public void ClearAnimation() {
		StartCoroutine("SetClearAni" );
	}

	public IEnumerator SetClearAni() {
		// Each frame lowers z by twice the starting angle per second, so from 90 degrees it takes
		// about 0.5 s. saveAngle tracks how much is left, and the last step sets z to exactly 0.
		float angle = transform.localEulerAngles.z;
		float saveAngle = angle;
		Vector3 v = transform.localEulerAngles;
		ani.Play("balloonGameClear");
		while ( saveAngle >= 0.0f ) {
			v.z = v.z - angle * Time.deltaTime*2.0f;
			saveAngle -= angle * Time.deltaTime*2.0f;
			if ( saveAngle < 0 )
				v.z = 0.0f;
			transform.localEulerAngles = v;
			yield return new WaitForEndOfFrame ();
		}
	}

	// ========================================
	/*アイドル状態にする*/
	// ========================================	
	public void SetIdle() {
		// Has no effect in DEATH or CLEAR. Otherwise it undoes hold, shock and immortality by
		// restoring the layer and gravity and making the body non-kinematic.
		if ( _state == BalloonState.STATE_DEATH || _state == BalloonState.STATE_CLEAR ) return;
		shockSprite.SetActive( false );

		_state = BalloonState.STATE_IDLE;
		gameObject.layer = LayerMask.NameToLayer( "Balloon" );
		body.gravityScale = gravityscale;
		body.isKinematic = false;

		if (isalert)
			ani.Play ("balloonAlert");
		else
			ani.Play ("balloonNormal");
	}

	// ========================================
	/*ポーズ状態をセットする*/
	// ========================================	
	public void SetPause( bool b ) {
		isPause = b;
		// Unpausing gives control back even if control was off before the pause.
		SetBalloonControll( !b );

		if ( b )
			ani.speed = 0;
		else
			ani.speed = 1;

	}

	// ========================================
	/*無敵状態をセットする*/
	// ========================================	
	public void SetImmortal( float t = 3.0f ) {
		// Overrides any current state, including DEATH, and clears every status overlay. Update
		// ends immortality after t seconds.
		_state = BalloonState.STATE_IMMORTAL;
		immortalTimer = t;
		shockSprite.SetActive( false );
		frozenSprite.SetActive (false);
		cementSprite.SetActive (false);
		damageParticle.emissionRate = 0;

		if (isalert)
			ani.Play ("balloonAlert");
		else
			ani.Play ("balloonNormal");

		body.gravityScale = gravityscale;
		body.isKinematic = false;

		// The Immortal layer takes the balloon out of the collisions set up for the Balloon layer
		// until the timer ends.
		gameObject.layer = LayerMask.NameToLayer( "Immortal" );

		TweenAlpha t2 = gameObject.GetComponent<TweenAlpha>();
		if (t2 != null) {
			// Blinks between 80% and 30% alpha every 0.2 s, ping-pong, until Update disables the
			// tween.
			t2.from = 0.8f;
			t2.to = 0.3f;
			t2.duration = 0.2f;
			t2.style = UITweener.Style.PingPong;
			t2.PlayForward ();
		}
	}

	// ========================================
	/*風船にダメージをあたえる*/
	// ========================================	
	public virtual void StartDamage( Vector3 objVec ) {
		if ( _state == BalloonState.STATE_DEATH || _state == BalloonState.STATE_DAMAGE ||
			_state == BalloonState.STATE_IMMORTAL || _state == BalloonState.STATE_FROZEN ||
			isShield )
			return;

		shockSprite.SetActive( false );

		body.gravityScale = gravityscale;

		body.isKinematic = false;

		// Vibrates the device if the player has vibration switched on.
		if ( Envirement.Instance.isVibrate ) {
			Handheld.Vibrate();
		}

		prevPos = objVec;
		_state = BalloonState.STATE_DAMAGE;
		ani.Play ("balloonBlow");
		damageParticle.emissionRate = 30.0f;
		// Picks the damage voice from the selected voice set. Values other than 0 and 1 play no
		// voice, only damage_bgm.
		if ( Envirement.Instance.isVoice == 0 ) {
			core.PlaySFX( SFXController.SFXTYPE.VOICE_DAMAGE );
		} else if ( Envirement.Instance.isVoice == 1 ) {
			core.PlaySFX( SFXController.SFXTYPE.VOICE2_DAMAGE );
		}
		core.PlaySFX( damage_bgm, false, true );
		// Started by name so that StopCoroutine("DamageForceCel") in other methods can stop it.
		StartCoroutine ("DamageForceCel");


	}

	/// <summary>
	/// Starts with the direction away from the source, then every 0.15 s turns it 45 degrees, so
	/// the push curls around. At or right of the source it turns clockwise, so (1,0) becomes about
	/// (0.71,−0.71). The loop exits on the first tick after the state leaves DAMAGE.
	/// </summary>
	public IEnumerator DamageForceCel() {
		isdamage = true;
		bool b = true;
		bool isLeft = true;
		if (transform.position.x - prevPos.x < 0.0f)
			isLeft = false;
		damageVec = (transform.position - prevPos);
		damageVec.z = 0;
		damageVec.Normalize ();
		while ( b ) {
			yield return new WaitForSeconds (0.15f);
			// Clearing this after the first wait opens the window in which collisions can end the
			// damage state.
			isdamage = false;
			if ( isLeft )
				damageVec = Quaternion.AngleAxis(-45.0f, Vector3.forward) * damageVec;
			else
				damageVec = Quaternion.AngleAxis(45.0f, Vector3.forward) * damageVec;
			if ( _state != BalloonState.STATE_DAMAGE )
				b = false;

		}
	}

	// ========================================
	/*風船に油をかける*/
	// ========================================	
	public virtual void OilShower() {
		if ( _state == BalloonState.STATE_IMMORTAL ||
			_state == BalloonState.STATE_DEATH ||
			_state == BalloonState.STATE_CLEAR ||
			isShield ||
			_state == BalloonState.STATE_FROZEN)
			return;
		// Restarting means a new splash resets the 5 s oil timer instead of stacking a second one.
		StopCoroutine ( "OilCoroutine" );
		StartCoroutine("OilCoroutine");
	}

	/// <summary>
	/// Counts 5 s down only while the game is unpaused, fading the tint from (0.5,0.4,0.4) back
	/// toward white. At t = 2.5 the colour is (0.75,0.65,0.65). Gaining a shield ends the oil at
	/// once.
	/// </summary>
	public IEnumerator OilCoroutine() {
		float t = 5.0f;
		float st = 5.0f;
		isOil = true;
		while ( t > 0.0f ) {
			if ( core.isPause == false )
				t -= Time.deltaTime;
			sprite.color = new Color( 0.5f + 0.5f*((st-t)/st),
				0.4f + 0.5f*((st-t)/st),
				0.4f + 0.5f*((st-t)/st), 1.0f );
			if ( isShield )
				t = 0.0f;
			yield return new WaitForEndOfFrame();
		}
		sprite.color = Color.white;
		isOil = false;
	}

	/// <summary>
	/// Returns false when rejected. b decides whether the held body becomes kinematic, and its
	/// velocity is cut to 10%.
	/// </summary>
	public bool SetHold( bool b = false) {
		if ( _state == BalloonState.STATE_DEATH || _state == BalloonState.STATE_HOLD ||
			_state == BalloonState.STATE_IMMORTAL || isShield)
			return false;
		// Within the first 0.15 s the coroutine keeps running. It exits on its next tick because
		// the state is no longer DAMAGE.
		if ( _state == BalloonState.STATE_DAMAGE && !isdamage ) {
			StopCoroutine( "DamageForceCel" );
		}
		damageParticle.emissionRate = 0;
		_state = BalloonState.STATE_HOLD; 
		body.gravityScale = 0;
		body.velocity = body.velocity *0.1f;
		body.isKinematic = b;
		ani.Play ("balloonBlow");
		return true;
	}

	/// <summary>
	/// Works like SetHold without changing kinematic, and also shows the shock overlay. SetIdle,
	/// SetImmortal, StartDamage and SetDeath hide that overlay again.
	/// </summary>
	public bool SetShock() {
		if ( _state == BalloonState.STATE_DEATH || _state == BalloonState.STATE_HOLD ||
			_state == BalloonState.STATE_IMMORTAL || isShield)
			return false;
		if ( _state == BalloonState.STATE_DAMAGE && !isdamage ) {
			StopCoroutine( "DamageForceCel" );
		}
		damageParticle.emissionRate = 0;
		_state = BalloonState.STATE_HOLD; 
		body.gravityScale = 0;
		body.velocity = body.velocity *0.1f;
		ani.Play ("balloonBlow");
		shockSprite.SetActive( true );
		return true;
	}

	public virtual void SetFrozen( float timer, bool isFrozen = true ) {
		if ( _state == BalloonState.STATE_DEATH || _state == BalloonState.STATE_HOLD ||
			_state == BalloonState.STATE_IMMORTAL || _state == BalloonState.STATE_FROZEN
			|| isShield)
			return;
		if ( _state == BalloonState.STATE_DAMAGE && !isdamage ) {
			StopCoroutine( "DamageForceCel" );
		}
		damageParticle.emissionRate = 0;
		_state = BalloonState.STATE_FROZEN; 
		// The heavier mass of 2 stays until FrozenEvent sets it to 0.2.
		body.mass = 2.0f;
		if ( isFrozen )
			frozenSprite.SetActive (true);
		else
			cementSprite.SetActive (true);
		ani.Play ("balloonBlow");
		// Started through the enumerator, not by name, so the name-based StopCoroutine calls do
		// not affect it.
		StartCoroutine( FrozenEvent(timer,  isFrozen) );

	}

	private IEnumerator FrozenEvent( float timer, bool isFrozen ) {
		float t = 0.0f;
		// Counts only unpaused time, like OilCoroutine.
		while ( t < timer ) {
			if ( core.isPause == false )
				t += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		yield return null;
		_state = BalloonState.STATE_IDLE;
		body.mass = 0.2f;
		if ( isFrozen )
			frozenSprite.SetActive (false);
		else
			cementSprite.SetActive (false);
		if (isalert)
			ani.Play ("balloonAlert");
		else
			ani.Play ("balloonNormal");
		yield return new WaitForEndOfFrame();
		_state = BalloonState.STATE_IDLE;

		
		yield break;
	}

	// ========================================
	/*死亡状態をセットする*/
	// ========================================	
	public virtual void SetDeath( Vector3 v ) {
		// A rejected call leaves the state and effects unchanged.
		if ( _state == BalloonState.STATE_DEATH || _state == BalloonState.STATE_CLEAR || _state == BalloonState.STATE_IMMORTAL || _state == BalloonState.STATE_FROZEN )
			return;
		
		_state = BalloonState.STATE_DEATH;
		// Voice selection works as in StartDamage.
		if ( Envirement.Instance.isVoice == 0 ) {
			core.PlaySFX( SFXController.SFXTYPE.VOICE_DEATH );
		} 
		if ( Envirement.Instance.isVoice == 1 ) {
			core.PlaySFX( SFXController.SFXTYPE.VOICE2_DEATH );
		}
		core.PlaySFX( death_bgm, false, true );
		// Setting each elapsed time equal to its duration makes every active item expire on the
		// next unpaused Update, through the usual cleanup.
		timestopTimer = timestopTime;
		shieldTimer = shieldTime;
		radarTimer = radarTime;
		speedupTimer = speedupTime;
		magnetTimer = magnetTime;

		ani.Play ("balloonDeath");
		deathTimer = 0.0f;

		body.gravityScale = gravityscale;
		body.isKinematic = false;

		damageParticle.emissionRate = 30.0f;

		shockSprite.SetActive ( false );
		frozenSprite.SetActive (false);
		cementSprite.SetActive (false);

		// Passing Vector3.zero asks for a random direction in the unit square.
		if ( v == Vector3.zero )
			damageVec = new Vector3( Random.Range( -1.0f, 1.0f), Random.Range( -1.0f, 1.0f), 0 );
		else
			damageVec = v;
	}

	public virtual void ConsumeAir() {
		// At 10 or more air, a bubble rises 1.5 units while fading and the alert bubble is hidden.
		// Between 0 and 10 the alert bubble shows; at 0 or below nothing shows.
		if ( core.air >= 10 ) {
			TweenPosition b = airbubble1.GetComponent<TweenPosition>();
			b.from = Vector3.zero;
			b.to = Vector3.up*1.5f;
			b.ResetToBeginning();
			b.PlayForward();
			
			TweenAlpha air1 = airbubble1.GetComponent<TweenAlpha>();
			air1.ResetToBeginning();
			air1.PlayForward();
            airbubbleAlort.SetActive( false );
        } else if ( core.air > 0 && core.air < 10 ) {
            airbubbleAlort.SetActive( true );
        } else {
            airbubbleAlort.SetActive( false );
        }
	}

	public void SetAlert( bool b ) {
		// Only IDLE is affected. The animation restarts only when the flag changes, but the
		// animator bool is always refreshed.
		if ( _state != BalloonState.STATE_IDLE )
			return;
		if ( isalert != b ){ 
			if ( b )
				ani.Play("balloonAlert");
			else
				ani.Play ("balloonNormal");
		}
		ani.SetBool ("alert",b );
		isalert = b;
	}

	public virtual void GetChargerAir( int count ) {
		// The +count popup is not parented, so it floats 2 units up from where the pickup happened
		// instead of following the balloon.
		GameObject gameObject = (GameObject)GameObject.Instantiate( (Object)countEffect );
		gameObject.GetComponent<SpriteCount>().count = "+"+count.ToString();
		gameObject.name = "CountEffect";
		gameObject.transform.parent = null;
		gameObject.transform.position = transform.position;
		TweenPosition c = gameObject.GetComponent<TweenPosition>();
		c.from = transform.position;
		c.to = transform.position + Vector3.up*2.0f;

		GameObject gameObject2 = (GameObject)GameObject.Instantiate( (Object)chargerEffect );
		gameObject2.name = "ChargerEffect";
		gameObject2.transform.parent = effectObject.transform;
		gameObject2.transform.localPosition = Vector3.zero;
		if ( Envirement.Instance.isVoice == 0 ) {
			core.PlaySFX( SFXController.SFXTYPE.VOICE_ITEM1 );
		} 
		if ( Envirement.Instance.isVoice == 1 ) {
			core.PlaySFX( SFXController.SFXTYPE.VOICE2_ITEM1 );
		}
		core.hud.ItemEffectSet( "aircharger" );
		SetAnimation("balloonAirGet" );
		// The charger effect moves with the balloon under effectObject and is removed after 1 s.
		StartCoroutine( DestroyEffect( gameObject2, 1.0f ) );
	}

	public virtual void AirEffectStart() {
		if ( airEffect != null )
			airEffect.GetComponent<ParticleSystem>().Play();
	}

	public virtual void WaterEffectStart() {
		if ( waterEffect != null )
			waterEffect.GetComponent<ParticleSystem>().Play();
	}

	public virtual void GetSpeedUp( float t ) {
		// A repeat pickup while active only extends the duration. For a 10 s booster at 6 s
		// elapsed, another 10 s gives a duration of 20, so 14 s remain.
		if ( isSpeedUp ) {
			speedupTime += t;
			return;
		}
		speedupTimer = 0.0f;
		speedupTime = t;
		isSpeedUp = true;
		float x = speed;
		speed = boosterSpeed;
		boosterSpeed = x;
		speedupObj = (GameObject)GameObject.Instantiate( (Object)speedUpEffect );
		speedupObj.name = "SpeedUpEffect";
		speedupObj.transform.parent = effectObject.transform;
		speedupObj.transform.localEulerAngles = Vector3.zero;
		speedupObj.transform.localPosition = Vector3.zero;
		core.hud.ItemEffectSet( "booster" );
		SetAnimation("balloonBooster" );
		PlayItemCountClip ();
	}

	public virtual void GetShield( float t ) {
		// While the shield is up, StartDamage, OilShower, SetHold, SetShock and SetFrozen return
		// without effect.
		if ( isShield ) {
			shieldTime += t;
			return;
		}
		shieldTimer = 0.0f;
		shieldTime = t;
		isShield = true;
		shieldObj = (GameObject)GameObject.Instantiate( (Object)shieldEffect );
		shieldObj.name = "ShieldEffect";
		shieldObj.transform.parent = effectObject.transform;
		shieldObj.transform.localEulerAngles = Vector3.zero;
		shieldObj.transform.localPosition = Vector3.zero;
		core.hud.ItemEffectSet( "shield" );
		SetAnimation("balloonBooster" );
		PlayItemCountClip ();
	}

	public virtual void GetTimeStop( float t ) {
		if ( isTimestop ) {
			timestopTime += t;
			return;
		}
		timestopTimer = 0.0f;
		timestopTime = t;
		isTimestop = true;
		timestopObj = (GameObject)GameObject.Instantiate( (Object)timestopEffect );
		timestopObj.name = "TimeStopEffect";
		timestopObj.transform.parent = effectObject.transform;
		timestopObj.transform.localEulerAngles = Vector3.zero;
		timestopObj.transform.localPosition = Vector3.zero;
		// Paired with SetTimeStop(false) in Update when the time runs out.
		core.SetTimeStop( true );
		core.hud.ItemEffectSet( "timestop" );
		SetAnimation("balloonBooster" );
		PlayItemCountClip ();
	}


	public virtual void GetMagnet( float t ) {
		if ( isMagnet ) {
			magnetTime += t;
			return;
		}
		// Turns on the magnet trigger object; Update turns it off when the magnet expires.
		magnetTrigger.SetActive( true );
		magnetTimer = 0.0f;
		magnetTime = t;
		isMagnet = true;
		magnetObj = (GameObject)GameObject.Instantiate( (Object)magnetEffect );
		magnetObj.name = "MagnetEffect";
		magnetObj.transform.parent = effectObject.transform;
		magnetObj.transform.localEulerAngles = Vector3.zero;
		magnetObj.transform.localPosition = Vector3.zero;
		core.hud.ItemEffectSet( "magnetic" );
		SetAnimation("balloonBooster" );
		PlayItemCountClip ();
	}


	public virtual void GetRadar( float t ) {
		if ( isRadar ) {
			radarTime += t;
			return;
		}
		radarTimer = 0.0f;
		radarTime = t;
		isRadar = true;
		radarObj = (GameObject)GameObject.Instantiate( (Object)radarEffect );
		radarObj.name = "RadarEffect";
		radarObj.transform.parent = effectObject.transform;
		radarObj.transform.localEulerAngles = Vector3.zero;
		radarObj.transform.localPosition = Vector3.zero;
		core.hud.ItemEffectSet( "compass" );
		SetAnimation("balloonBooster" );
		PlayItemCountClip ();
	}

	private void PlayItemCountClip() {
		if ( Envirement.Instance.isVoice == 0 ) {
			core.PlaySFX( SFXController.SFXTYPE.VOICE_ITEM1 );
		} 
		if ( Envirement.Instance.isVoice == 1 ) {
			core.PlaySFX( SFXController.SFXTYPE.VOICE2_ITEM1 );
		}
		// Started by each item pickup, and stopped by StopItemCountClip whenever any item expires.
		core.PlaySFX( itemCount_bgm, true, true );
	}

	private void StopItemCountClip() {
		core.StopSFX(itemCount_bgm);
	}

	public IEnumerator DestroyEffect( GameObject obj, float time ) {
		// WaitForSeconds uses scaled game time.
		yield return new WaitForSeconds (time);
		Destroy (obj);
	}
	


}
