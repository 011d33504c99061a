/*
 * Drives the tutorial balloon as a state machine over BalloonController.BalloonState. FixedUpdate
 * applies physics forces for the damage and death states and tunes the RageConstraint. Update
 * counts down the immortal and shield timers. Public methods such as AddForce, StartDamage,
 * SetDeath, GetShield and SetPause move the balloon between states and start coroutines by name so
 * they can be stopped later. Init must run before any other method, because core and the Animator
 * are assigned only there.
 */
using UnityEngine;
using System.Collections;

public class TutorialBalloonController : MonoBehaviour {
	public BalloonController.BalloonState _state;
	
	private TutorialController core;
	public Rigidbody2D body;
	protected SpriteRenderer sprite;
	protected Animator ani;
	public CircleCollider2D collider;
	
	[SerializeField] protected GameObject airbubble1;
	[SerializeField] protected GameObject airbubbleAlort;
	[SerializeField] protected ParticleSystem damageParticle;
	
	[SerializeField] protected RageConstraint rage;
	
	[SerializeField] protected GameObject effectObject;
	[SerializeField] protected GameObject shieldEffect;
	protected GameObject shieldObj;
	public bool isShield;
	
	protected float shieldTime;
	protected float shieldTimer;

	
	#region clip
	[SerializeField]
	protected AudioClip damage_bgm;
	[SerializeField]
	protected AudioClip death_bgm;	
	[SerializeField]
	protected AudioClip itemCount_bgm;
	#endregion	
	
	private float immortalTimer;
	public float speed = 5;
	public float boosterSpeed = 10;
	protected float deathTimer = 0;
	
	protected Vector3 prevPos = Vector3.zero;
	protected Vector3 damageVec = Vector3.zero;
	
	protected bool isPause = false;
	protected bool isControll;
	protected bool isalert = false;
	protected bool isdamage = false;
	
	protected float gravityscale = 1;
	
	#region update
	/// <summary>
	/// While paused, the RageConstraint is switched off and no forces are applied.
	/// </summary>
	void FixedUpdate() {
		if(isPause) {
			if(rage != null) {
				rage.enabled = false;
			}
			return;
		}
		if(_state == BalloonController.BalloonState.STATE_CLEAR) {
			SetBalloonControll(false);
		} else if(_state == BalloonController.BalloonState.STATE_DEATH 
		          && deathTimer <= 3) {
			deathTimer += Time.deltaTime;
			if(deathTimer > 3) {
				body.AddForce(Vector2.zero);
				damageParticle.emissionRate = 0;
			} else {
				body.AddForce(new Vector2(damageVec.x,damageVec.y) * speed * 3);
			}
		} else if (_state == BalloonController.BalloonState.STATE_DAMAGE ) {
			// prevPos holds the hitting object's position, so forcevec points away from it; this
			// adds to the rotating damageVec push.
			Vector2 forcevec = (transform.position -prevPos).normalized;
			body.AddForce(new Vector2(damageVec.x,damageVec.y)*speed*2.5f + forcevec * speed * 0.5f);
		}
		
		if(rage != null) {
			if(!rage.enabled) {
				rage.enabled = true;
			}
			// Snap grows with velocity: a speed of 10 gives 4, clamped to the range 0.2–20.
			rage.PositionSnap = Mathf.Clamp(Vector2.Distance(body.velocity,Vector3.zero)*0.4f,0.2f,20f);
		}
	}
	
	void Update(){
		if(isPause) return;
		if(_state == BalloonController.BalloonState.STATE_IMMORTAL) {
			immortalTimer += Time.deltaTime;
			// Immortality lasts 3 seconds, then the normal collision layer, idle state and opaque
			// white sprite return.
			if(immortalTimer > 3) {
				immortalTimer = 0;
				gameObject.layer = LayerMask.NameToLayer("Balloon");
				_state = BalloonController.BalloonState.STATE_IDLE;
				TweenAlpha ta = gameObject.GetComponent<TweenAlpha>();
				if(ta != null) {
					ta.enabled = false;
				}
				gameObject.GetComponent<SpriteRenderer>().color = Color.white;
			}
		}
		
		if(_state == BalloonController.BalloonState.STATE_HOLD) {
			body.gravityScale = 0;
			body.AddForce(Vector3.zero, ForceMode2D.Impulse);
		}
		
		if(isShield) {
			shieldTimer += Time.deltaTime;
			if(shieldObj != null) {
				// The shield animation speed stays at 1 until 4 s before expiry, then rises to 5.
				// With shieldTime 10: at a timer of 8 the speed is 3, and at 10 it is 5.
				shieldObj.GetComponent<Animator>().speed = Mathf.Clamp(shieldTimer - (shieldTime - 5.0f), 1, 5);
			}
			if(shieldTimer > shieldTime) {
				
				Destroy(shieldObj);
				StopItemCountClip();
				isShield = false;
			}
		}
	}
	#endregion
	
	#region collision
	void OnCollisionEnter2D(Collision2D col){
		// isdamage stays true for the first 0.15 s of DamageForceCel, so a collision in that
		// window does not end the damage state.
		if(_state == BalloonController.BalloonState.STATE_DAMAGE && !isdamage) {
			StopCoroutine("DamageForceCel");
			damageParticle.emissionRate = 0;
			if(isalert) {
				ani.Play("balloonAlert");
			} else {
				ani.Play("balloonNormal");
			}
			_state = BalloonController.BalloonState.STATE_IDLE;
		} else if(_state == BalloonController.BalloonState.STATE_DEATH) {
			// Each bounce while dying picks a new push direction with x and y in the range -1 to
			// 2.
			damageVec = new Vector3(
				UnityEngine.Random.Range(-1f,2f),
				UnityEngine.Random.Range(-1f,2f),0 );
		}
	}
	#endregion
	
	#region public method
	public void SetAnimation(string s){
		if(_state == BalloonController.BalloonState.STATE_DEATH) return;
		ani.Play(s);
	}
	public virtual void Init(){
		core = GameObject.FindGameObjectWithTag("GameController").GetComponent<TutorialController>();
		body = GetComponent<Rigidbody2D>();
		ani = GetComponent<Animator>();
		sprite = GetComponent<SpriteRenderer>();
		rage = GetComponent<RageConstraint>();
		_state = BalloonController.BalloonState.STATE_IDLE;
		
		isControll = false;
		isalert = false;
		ani.runtimeAnimatorController = 
			Resources.Load(Envirement.Instance.GetSelectAvatar().animatorPath,typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
		body.isKinematic = true;
		gravityscale = body.gravityScale;
	}
	
	public void AddForce(Vector3 pos){
		if(!isControll || _state == BalloonController.BalloonState.STATE_DEATH || 
		   _state == BalloonController.BalloonState.STATE_HOLD || 
		   _state == BalloonController.BalloonState.STATE_DAMAGE) {
			return;
		} 
		// pos is a screen point such as a touch. The push points from that point toward the
		// balloon, so a touch left of the balloon drives it right with a force of magnitude speed,
		// plus a small torque.
		Vector3 vec = Camera.main.WorldToScreenPoint(transform.position) - pos;
		vec.z = 0;
		vec.Normalize();
		vec *= speed;
		
		body.AddForce(new Vector2(vec.x,vec.y));
		body.AddTorque(vec.x * 0.05f,ForceMode2D.Force);
	}
	
	public void SetBalloonControll(bool b) {
		isControll = b;
		// An uncontrolled balloon is kinematic, so physics forces do not move it.
		body.isKinematic = !b;
	}
	
	public void ClearAnimation() {
		StartCoroutine("SetClearAni");
	}
	public IEnumerator SetClearAni() {
		airbubbleAlort.SetActive(false);
		float angle = transform.localEulerAngles.z;
		float saveAngle = angle;
		Vector3 vec = transform.localEulerAngles;
		ani.Play("balloonGameClear");
		// About half a second of unwinding: each frame removes angle*deltaTime*2, and z is snapped
		// to 0 once the remaining angle drops below 0.
		while(saveAngle >= 0) {
			vec.z -= angle * Time.deltaTime*2;
			saveAngle -= angle * Time.deltaTime*2;
			if(saveAngle < 0) {
				vec.z = 0;
			}
			transform.localEulerAngles = vec;
			yield return new WaitForEndOfFrame();
		}
	}
	
	public void SetIdle() {
		if(_state == BalloonController.BalloonState.STATE_DEATH) return;
		_state = BalloonController.BalloonState.STATE_IDLE;
		body.gravityScale = gravityscale;
		if(isalert) {
			ani.Play("balloonAlert");
		} else {
			ani.Play("balloonNormal");
		}
	}
	
	public void SetPause(bool b) {
		isPause = b;
		SetBalloonControll(!b);
		if(b) {
			ani.speed = 0;
		} else {
			ani.speed = 1;
		}
	}
	
	public virtual void StartDamage(Vector3 objVec) {
		// Damage is ignored while dying, already damaged, immortal, frozen or shielded.
		if( _state == BalloonController.BalloonState.STATE_DEATH ||
		   _state == BalloonController.BalloonState.STATE_DAMAGE ||
		   _state == BalloonController.BalloonState.STATE_IMMORTAL ||
		   _state == BalloonController.BalloonState.STATE_FROZEN ||
		   isShield ) return;
		
		if(Envirement.Instance.isVibrate) Handheld.Vibrate();
		
		prevPos = objVec;
		_state = BalloonController.BalloonState.STATE_DAMAGE;
		ani.Play("balloonBlow");
		damageParticle.emissionRate = 30;
		
		// isVoice 0 and 1 pick different damage voices; any other value plays no voice.
		if(Envirement.Instance.isVoice == 0)
			core.PlaySFX(SFXController.SFXTYPE.VOICE_DAMAGE,false,false);
		else if(Envirement.Instance.isVoice == 1)
			core.PlaySFX(SFXController.SFXTYPE.VOICE2_DAMAGE,false,false);
		core.PlaySFX(damage_bgm,false,true);
		// Started by name so that OnCollisionEnter2D and SetDeath can stop it with
		// StopCoroutine("DamageForceCel").
		StartCoroutine("DamageForceCel");
	}

	
	public IEnumerator DamageForceCel() {
		isdamage = true;
		bool b = true;
		bool isLeft = true;
		if(transform.position.x - prevPos.x < 0) {
			isLeft = false;
		}
		damageVec = transform.position - prevPos;
		damageVec.z = 0;
		damageVec.Normalize();
		
		// Loops until stopped from outside. Every 0.15 s it turns damageVec by 45°, clockwise when
		// the balloon is at or right of the hit point and counterclockwise otherwise, which makes
		// the knockback spiral.
		while(b) {
			yield return new WaitForSeconds(0.15f);
			isdamage = false;
			if(isLeft) damageVec = Quaternion.AngleAxis(-45,Vector3.forward) * damageVec;
			else damageVec = Quaternion.AngleAxis(45,Vector3.forward) * damageVec;			
		}
	}
	
	public virtual void SetDeath(Vector3 v) {
		if(_state == BalloonController.BalloonState.STATE_DEATH ||
		   _state == BalloonController.BalloonState.STATE_CLEAR ||
		   _state == BalloonController.BalloonState.STATE_IMMORTAL||
		   _state == BalloonController.BalloonState.STATE_FROZEN) return;
		_state = BalloonController.BalloonState.STATE_DEATH;
		StopCoroutine("DamageForceCel");
		core.PlaySFX(death_bgm,false,true);
		// Setting shieldTimer to shieldTime makes any active shield expire on the next unpaused
		// Update.
		shieldTimer = (float)shieldTime;
		ani.Play("balloonDeath");
		deathTimer = 0;
		body.gravityScale = gravityscale;
		damageParticle.emissionRate = 30;
		// A zero vector means no direction was given, so a random one is chosen; a given vector is
		// used as is, unnormalized.
		if(v == Vector3.zero){
			damageVec = new Vector3(
				UnityEngine.Random.Range(-1f,2f),
				UnityEngine.Random.Range(-1f,2f),0 );
		} else {
			damageVec = v;
		}
	}
	
	public void ConsumeAir() {
		
		// At 10 or more air, a bubble rises 1.5 units and fades. Between 0 and 10 the alert bubble
		// is shown; at 0 or below it is hidden.
		if(core.air >= 10) {
			TweenPosition tp = airbubble1.GetComponent<TweenPosition>();
			tp.from = Vector3.zero;
			tp.to = Vector3.up * 1.5f;
			tp.ResetToBeginning();
			tp.PlayForward();
			
			TweenAlpha ta= airbubble1.GetComponent<TweenAlpha>();
			ta.ResetToBeginning();
			ta.PlayForward();
			airbubbleAlort.SetActive(false);
		} else if(core.air > 0 && core.air < 10) {
			airbubbleAlort.SetActive(true);
		} else {
			airbubbleAlort.SetActive(false);
		}
	}
	
	public void SetAlert(bool b) {
		// Only an idle balloon changes alert. The clip is replayed only when the flag actually
		// changes, but the Animator bool is always set.
		if(_state != BalloonController.BalloonState.STATE_IDLE) return;
		if(isalert != b) {
			if(b) {
				ani.Play("balloonAlert");
			} else {
				ani.Play("balloonNormal");
			}
		}
		ani.SetBool("alert",b);
		isalert = b;
	}
	
	#region immortal
	public void SetImmortal() {
		_state = BalloonController.BalloonState.STATE_IMMORTAL;
		immortalTimer = 0;
		// The "Immortal" layer and a 0.8–0.3 ping-pong fade every 0.2 s mark invulnerability until
		// Update reverts them.
		gameObject.layer = LayerMask.NameToLayer("Immortal");
		
		TweenAlpha ta = gameObject.GetComponent<TweenAlpha>();
		if(ta != null) {
			ta.from = 0.8f;
			ta.to = 0.3f;
			ta.duration = 0.2f;
			ta.style = UITweener.Style.PingPong;
			ta.PlayForward();
		}
	}
	#endregion
	
	public virtual void GetShield(float t) {
		
		// Picking up a shield while one is active extends the remaining time instead of creating a
		// second effect.
		if(isShield) {
			shieldTime += t;	
		} else {
			shieldTimer = 0;
			shieldTime = (float)t;
			isShield = true;
			shieldObj = Instantiate(shieldEffect) as GameObject;
			shieldObj.name = "ShieldEffect";
			shieldObj.transform.parent = effectObject.transform;
			shieldObj.transform.localEulerAngles = Vector3.zero;
			shieldObj.transform.localPosition = Vector3.zero;
			
			core.hud.ItemEffectSet("shield");
			SetAnimation("balloonBooster");
			
			// The item-count clip keeps playing until Update stops it through StopItemCountClip
			// when the shield expires.
			PlayItemCountClip();
			
		}
	}

	public void FinishShield() {
		// A negative shieldTime is always below shieldTimer, so the next unpaused Update removes
		// the shield.
		shieldTime = -2;
	}

	#endregion
	
	private void PlayItemCountClip(){
		core.PlaySFX(itemCount_bgm,true,true);
	}
	
	private void StopItemCountClip(){
		core.StopSFX(itemCount_bgm);
	}
	
	public IEnumerator DestroyEffect(GameObject obj,float time) {
		yield return new WaitForSeconds(time);
		Destroy(obj);
	}
}
