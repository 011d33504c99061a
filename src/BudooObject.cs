/*
 * Fades a red eye in while a balloon-tagged collider is inside this trigger, and fades it out
 * after the collider leaves. The particle emission, looping animation and damage area switch on or
 * off only once a fade finishes. Entering or leaving cancels the running fade and starts the
 * opposite one from the eye's current alpha, so a quick exit reverses a partial fade instead of
 * jumping. Init must run first because it registers both clips and finds the game controller.
 */
using UnityEngine;
using System.Collections;

public class BudooObject : ObjectController {

	[SerializeField] GameObject damageArea;
	[SerializeField] SpriteRenderer redEye;

	[SerializeField] Animation _ani;
	[SerializeField] AnimationClip idle;
	[SerializeField] AnimationClip damage;

	[SerializeField] ParticleSystem ptc;
	
	public override void Init() {
		objectName = "Budoo";
		this.isDamage = true;
		this.isTimeStop = false;

		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		
		damageArea.SetActive (false);
		
		// Emission stays at zero until StartDamage raises it to 8 after the eye has fully faded
		// in.
		ptc.emissionRate = 0;
		
		idle.legacy = true;
		idle.wrapMode = WrapMode.Loop;
		damage.legacy = true;
		damage.wrapMode = WrapMode.Loop;
		
		_ani.AddClip(idle, "idle");
		_ani.AddClip(damage, "damage");
		
		_ani.clip = _ani.GetClip("idle");
		_ani.Play();
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag.Equals("balloon") && isDamage) {
			StopAllCoroutines ();
			StartCoroutine ("StartDamage");
		}
	}
	
	void OnTriggerExit2D(Collider2D col) {
		if (col.gameObject.tag.Equals("balloon") && isDamage) {
			StopAllCoroutines ();
			StartCoroutine ("EndDamage");
		}
	}

	IEnumerator StartDamage() {

		if (redEye != null) {
			bool isRun = true;
			float f = redEye.color.a;

			while (isRun) {
				if (!isTimeStop) {
					redEye.color = new Color(1f, 1f, 1f, f);
					// At 2.5 alpha per second, a fade from 0 takes about 0.4 s of unpaused time.
					// The colour is written before the step, so the last value applied is the one
					// just before f crossed 1.
					f += Time.deltaTime*2.5f;
					if (f >= 1f) {
						isRun = false;
					}
				}

				yield return new WaitForEndOfFrame();
			}
		}
		
		ptc.emissionRate = 8;
		_ani.Play ("damage");
		
		damageArea.SetActive (true);
	}

	IEnumerator EndDamage() {
		
		if (redEye != null) {
			bool isRun = true;
			float f = redEye.color.a;
			
			while (isRun) {
				if (!isTimeStop) {
					redEye.color = new Color(1f, 1f, 1f, f);
					f -= Time.deltaTime*2.5f;
					if (f <= 0f) {
						isRun = false;
					}
				}
				
				yield return new WaitForEndOfFrame();
			}
		}
		
		ptc.emissionRate = 0;
		_ani.Play ("idle");
		
		damageArea.SetActive (false);
	}

	/// <summary>
	/// Pausing freezes the clip and the particles, and both fade loops hold their alpha while
	/// isTimeStop is set.
	/// </summary>
	public override void TimeStop(bool b) {
		this.isTimeStop = b;

		if (b) {
			_ani.enabled = false;
			ptc.playbackSpeed = 0f;
		} else {
			_ani.enabled = true;
			ptc.playbackSpeed = 1f;
		}
	}
}
