/*
 * Balloon behaviour for the infinite-fly mode, built on the state and timers of BalloonController.
 * FixedUpdate applies physics forces according to the state, and Update handles holding and the
 * timed end of immortality. Collisions either end the game through the controller, start damage,
 * or end a damage spin early. Init must run before the others because it caches the game
 * controller and the components they use. Item pickups, air use, oil and freezing are overridden
 * with empty bodies, so they have no effect in this mode.
 */
using UnityEngine;

public class InfinityFlyBalloonController : BalloonController
{

    InfinityFlyGameController mcore;

    void FixedUpdate()
    {
        if (isPause) return;

        // Once cleared, player control is switched off on every physics step.
        if (_state == BalloonState.STATE_CLEAR)
        {
            SetBalloonControll(false);
        }
        else if (_state == BalloonState.STATE_DEATH && deathTimer <= 3f)
        {
            // For the first three seconds of death, the balloon is pushed along damageVec at three
            // times speed. On the step where the timer passes 3, the push stops and the particles
            // turn off, and from then on the deathTimer check skips this branch.
            deathTimer += Time.deltaTime;

            if (deathTimer > 3f)
            {
                body.AddForce(Vector2.zero, ForceMode2D.Force);
                damageParticle.emissionRate = 0f;
            }
            else
                body.AddForce(new Vector2(damageVec.x, damageVec.y) * speed * 3f, ForceMode2D.Force);
        }
        else if (_state == BalloonState.STATE_DAMAGE)
        {
            Vector2 forcevec;
            // This is the direction from the hit point recorded in StartDamage toward the balloon;
            // it adds a smaller push away from the obstacle on top of the 2.5x damage push.
            forcevec = (transform.position - prevPos).normalized;
            body.AddForce(new Vector2(damageVec.x, damageVec.y) * speed * 2.5f + forcevec * speed * 0.5f, ForceMode2D.Force);
        }
    }

    void Update()
    {
        if (isPause) return;

        if (_state == BalloonState.STATE_HOLD)
        {
            // Holding keeps the balloon afloat with no gravity; the original scale stays in
            // gravityscale from Init.
            body.gravityScale = 0f;
            body.AddForce(Vector3.zero, ForceMode2D.Impulse);
        }
        
        if (_state == BalloonState.STATE_IMMORTAL)
        {
            // Immortality lasts 3 seconds. After that the balloon returns to the Balloon layer,
            // goes idle, has its alpha tween disabled and its colour reset to white.
            immortalTimer += Time.deltaTime;
            if (immortalTimer > 3f)
            {
                immortalTimer = 0f;
                gameObject.layer = LayerMask.NameToLayer("Balloon");
                _state = BalloonState.STATE_IDLE;
                TweenAlpha tween = gameObject.GetComponent<TweenAlpha>();
                if (tween != null)
                    tween.enabled = false;
                gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // A death collider ends the game through the controller unless the balloon is already
        // dead, and a Damage-tagged object starts damage; both paths make the same arrow calls
        // with zero vectors.
        if (col.gameObject.tag.Equals("DeathCollider") && _state != BalloonState.STATE_DEATH)
        {
            mcore.SetGameOver();
            mcore.hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
            mcore.hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
        }
        else if (col.gameObject.tag.Equals("Damage") && _state != BalloonState.STATE_DAMAGE)
        {
            StartDamage(col.transform.position);
            mcore.hud.ArrowUISet(true, Vector3.zero, Vector3.zero);
            mcore.hud.ArrowRUISet(true, Vector3.zero, Vector3.zero);
        }
        else
        {
            // Hitting anything else during damage ends the spin early when isdamage is false. It
            // stops the DamageForceCel coroutine, which StartDamage started by name, and switches
            // the animation back to alert or normal.
            if (_state == BalloonState.STATE_DAMAGE && isdamage == false)
            {
                StopCoroutine("DamageForceCel");
                damageParticle.emissionRate = 0f;
                if (isalert)
                {
                    ani.Play("balloonAlert");
                }
                else
                {
                    ani.Play("balloonNormal");
                }
                _state = BalloonState.STATE_IDLE;
            }
            else if (_state == BalloonState.STATE_DEATH)
            {
                // While dead, each bounce picks a new random direction with both components
                // between -1 and 1.
                damageVec = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0);
            }
        }
    }

    public override void Init()
    {
        mcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>();
        body = GetComponent<Rigidbody2D>();
        ani = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
        rage = GetComponent<RageConstraint>();
        _state = BalloonState.STATE_IDLE;
        isControll = false;
        isalert = false;
        ani.runtimeAnimatorController = Resources.Load(Envirement.Instance.GetSelectAvatar().animatorPath, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
        // Starts kinematic so physics does not move it until this is changed elsewhere;
        // gravityscale keeps the original value so SetDeath can restore it after HOLD has set
        // gravity to zero.
        body.isKinematic = true;
        gravityscale = body.gravityScale;
    }

    public override void StartDamage(Vector3 objVec)
    {
        // Ignored while dead, already damaged, immortal, frozen or shielded, so a hit cannot
        // restart a spin that is already running.
        if (_state == BalloonState.STATE_DEATH || _state == BalloonState.STATE_DAMAGE || _state == BalloonState.STATE_IMMORTAL || _state == BalloonState.STATE_FROZEN || isShield) return;

        if (Envirement.Instance.isVibrate)
            Handheld.Vibrate();

        prevPos = objVec;
        _state = BalloonState.STATE_DAMAGE;

        ani.Play("balloonBlow");
        damageParticle.emissionRate = 30f;
        // isVoice values 0 and 1 choose different voice sets, and any other value plays no voice;
        // damage_bgm plays in every case.
        if (Envirement.Instance.isVoice == 0)
            mcore.PlaySFX(SFXController.SFXTYPE.VOICE_DAMAGE, false, false);
        else if (Envirement.Instance.isVoice == 1)
            mcore.PlaySFX(SFXController.SFXTYPE.VOICE2_DAMAGE, false, false);
        mcore.PlaySFX(damage_bgm, false, true);
        StartCoroutine("DamageForceCel");
    }

    public override void SetDeath(Vector3 v)
    {
        // Ignored when already dead, cleared, immortal or frozen.
        if (_state == BalloonState.STATE_DEATH || _state == BalloonState.STATE_CLEAR || _state == BalloonState.STATE_IMMORTAL || _state == BalloonState.STATE_FROZEN) return;

        _state = BalloonState.STATE_DEATH;
        if (Envirement.Instance.isVoice == 0)
            mcore.PlaySFX(SFXController.SFXTYPE.VOICE_DEATH, false, false);
        if (Envirement.Instance.isVoice == 1)
            mcore.PlaySFX(SFXController.SFXTYPE.VOICE2_DEATH, false, false);
        mcore.PlaySFX(death_bgm, false, true);
        // Each item timer is set to the value of its matching duration field.
        timestopTimer = timestopTime;
        shieldTimer = shieldTime;
        radarTimer = radarTime;
        speedupTimer = speedupTime;
        magnetTimer = magnetTime;
        ani.Play("balloonDeath");
        deathTimer = 0f;
        body.gravityScale = gravityscale;
        damageParticle.emissionRate = 30f;
        // A zero vector means no direction was given, so a random one is chosen.
        if (v == Vector3.zero)
            damageVec = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0);
        else
            damageVec = v;
    }

    public override void ConsumeAir(){}
    public override void OilShower(){}
    public override void SetFrozen(float timer, bool isFrozen = true) { }

    public override void GetChargerAir(int count)
    {
    }

    public override void GetSpeedUp(float t)
    {
    }

    public override void GetShield(float t)
    {
    }

    public override void GetTimeStop(float t)
    {
    }

    public override void GetMagnet(float t)
    {
    }

    public override void GetRadar(float t)
    {
    }

    void PlayItemCountClip()
    {
        mcore.PlaySFX(itemCount_bgm, true, true);
    }

    void StopItemCountClip()
    {
        mcore.StopSFX(itemCount_bgm);
    }
}
