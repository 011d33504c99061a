/*
 * Aims a cannon at the balloon while it stays in the trigger, charging the arm over turm seconds
 * and then firing a random candy prefab toward the balloon. OnTriggerStay2D starts ShotEvent only
 * once per visit, because isDamage acts as the busy flag. Leaving cancels ShotEvent and runs
 * FinishEvent, which swings the barrel back to zero over one second and then clears isDamage so
 * the next visit can fire. TimeStop only sets the flag that both coroutines check.
 */
using UnityEngine;
using System.Collections;

public class CanonObject : ObjectController {

	[SerializeField] Transform canonBody;
	[SerializeField] Transform arm;
	[SerializeField] TweenPosition eye;
	[SerializeField] ParticleSystem ptc;
	[SerializeField] Transform point;
	[SerializeField] GameObject[] candy;

	[SerializeField] float turm = 1f;
	
	bool isShot;
	
	public override void Init() {
		objectName = "Canon";
		this.isDamage = false;
		this.isTimeStop = false;
		
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		objectTrans = transform;
	}
	
	void OnTriggerStay2D(Collider2D col) {
		if (col.tag.Equals ("balloon") && !isTimeStop && !isDamage) {
			isDamage = true;

			StopAllCoroutines ();
			StartCoroutine ("ShotEvent");
		}
	}
	
	void OnTriggerExit2D(Collider2D col) {
		if (col.tag.Equals ("balloon")) {
			StopAllCoroutines ();
			StartCoroutine ("FinishEvent");
		}
	}
	
	IEnumerator ShotEvent() {
		bool isLoop = true;
		float t = 0f;
		eye.enabled = false;
		
		Vector3 euler = objectTrans.localEulerAngles;
		
		// A nonzero y rotation means the cannon is mirrored, so the eye is pinned to the tween's
		// to end, and the barrel angle is negated below.
		if (euler.y != 0f) {
			eye.transform.localPosition = eye.to;
		} else {
			eye.transform.localPosition = eye.from;
		}
		
		
		while (isLoop) {
			if (!isTimeStop) {
				t += Time.deltaTime;
				
				euler = objectTrans.localEulerAngles;
				
				if (euler.y != 0f) {
					canonBody.localEulerAngles = new Vector3(0f, 0f, -Vector3.Angle (gamecore.balloon.transform.position - transform.position, Vector3.right));
				} else {
					canonBody.localEulerAngles = new Vector3(0f, 0f, Vector3.Angle (gamecore.balloon.transform.position - transform.position, Vector3.right) + 180f);
				}
				
				if (!isShot) {
					// With turm 1, the arm rises from 0.193 to 0.391 over one second and snaps
					// back when the shot fires. t is not reset when the 0.5 s cooldown ends, so
					// the next charge starts halfway and fires about 0.5 s later.
					arm.localPosition = new Vector3(-0.64f, Mathf.Lerp (0.193f, 0.391f, t/turm), 0f);
					
					if (t > turm) {
						t = 0f;
						isShot = true;
						
						canonBody.GetComponent<TweenScale>().ResetToBeginning();
						canonBody.GetComponent<TweenScale>().PlayForward();
						
						ptc.time = 0f;
						ptc.Play ();
						
						arm.localPosition = new Vector3(-0.64f, 0.193f, 0f);
						
						GameObject obj = Instantiate(candy[Random.Range(0, candy.Length)]) as GameObject;
						obj.SetActive(true);
						obj.transform.position = point.position;
						obj.transform.localScale = Vector3.one * 0.5f;
						obj.GetComponent<DamageWaterObject>().Init();
						
						// The impulse of 2 is applied along the unit direction from the muzzle to
						// the balloon, so shot strength does not depend on distance.
						obj.GetComponent<Rigidbody2D>().AddForce(((gamecore.balloon.transform.position - point.position).normalized) * 2f, ForceMode2D.Impulse);
						
					}
				} else {
					if (t > 0.5f) {
						isShot = false;
					}
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
	}
	
	IEnumerator FinishEvent() {
		
		float t = 0f;
		float prevZ = canonBody.localEulerAngles.z;
		
		// Angles above 90 are shifted by 360 so the lerp to 0 takes the short way. For example,
		// 350° becomes -10° and swings back by only 10°.
		if (prevZ > 90f) {
			prevZ -= 360f;
		}
		
		eye.enabled = true;
		
		while (isDamage) {
			if (!isTimeStop) {
				t += Time.deltaTime;
			}
			
			if (t >= 1f) {
				isDamage = false;
				t = 1f;
			}
			
			canonBody.localEulerAngles = new Vector3(0f, 0f, Mathf.Lerp (prevZ, 0f, t));
			
			yield return new WaitForEndOfFrame();
		}
	}

	public override void TimeStop(bool b) {
		this.isTimeStop = b;
	}
}
