/*
 * Makes an enemy rest on its perch until the balloon enters its trigger, then fly to where the
 * balloon was and back. OnTriggerEnter2D records the start point, target point and two side
 * control points, then switches to the fly animation. FixedUpdate moves the timer from 0 up past
 * 1, rebuilds the control points for the return, and counts the timer back below 0. Time stop
 * pauses both the movement and the animation.
 */
using UnityEngine;

public class BatObject : ObjectController {
	private Animation _ani;
	public AnimationClip idle;
	public AnimationClip fly;

	public float speed = 1f;

	private Vector3	startpos;
	private Vector3	targetpos;
	private Vector3	v1, v2;
	/// <summary>
	/// Distance from perch to target, used to scale the timer step: with langth 3 and speed 1,
	/// timer rises 0.5 per second, so each leg takes about two seconds.
	/// </summary>
	private float 	langth;
	private bool	isReturn;
	private bool 	isFly;
	private float 	timer;

	void FixedUpdate() {
		if(isFly && !isTimeStop) {
			if(!isReturn) {
				if(timer > 1) {
					// Past 1, the control points are rebuilt on the other side of the line, so the
					// return bows the opposite way.
					isReturn = true;
					transform.position = MathUtil.GetPointAtTime(startpos, v1, v2, targetpos, timer);	
					v1 = startpos + (targetpos - startpos)*0.3f;
					Vector3 p = Vector3.Cross(startpos - targetpos, Vector3.forward);
					if(float.IsNaN(p.x) || float.IsNaN(p.y) || float.IsNaN(p.z)) {
						p = Vector3.Cross(startpos - targetpos, new Vector3(0, 0, 0.98f));
					}
					v1 -= p.normalized * Vector3.Distance(startpos, v1);
					v2 = startpos + (targetpos - startpos)*0.6f;
					v2 -= p.normalized * Vector3.Distance(targetpos, v2);
				}else {
					timer += Time.deltaTime * 0.5f * speed * ( (3)/langth);
					transform.position = MathUtil.GetPointAtTime(startpos, v1, v2, targetpos, timer);
				}
			}else {
				if(timer < 0) {
					isReturn = false;
					isFly = false;
					timer = 0;
					// Snapping back to startpos removes any overshoot, and clearing isFly lets the
					// trigger fire again.
					transform.position = startpos;
					_ani.clip = _ani.GetClip("idle");
					_ani.Play();
				}else {
					timer -= Time.deltaTime * 0.5f * speed * ( (3)/langth);
					transform.position = MathUtil.GetPointAtTime(startpos, v1, v2, targetpos, timer);
				}
			}
		}
	}




	void OnTriggerEnter2D(Collider2D col) {
		// No swoop starts after the balloon has died or the stage is cleared.
		if( gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || gamecore.balloon._state == BalloonController.BalloonState.STATE_CLEAR ) {
			return;
		}  
		if( col.tag.Equals( "balloon" ) && !isFly && !isTimeStop) {
			isReturn = false;
			isFly = true;
			startpos = transform.position;
			targetpos = col.transform.position;
			langth = Vector3.Distance(startpos, targetpos);
			v1 = startpos + (targetpos - startpos)*0.3f;
			Vector3 p = Vector3.Cross(startpos - targetpos, Vector3.forward);
			if(float.IsNaN(p.x) || float.IsNaN(p.y) || float.IsNaN(p.z)) {
				p = Vector3.Cross(startpos - targetpos, new Vector3(0, 0, 0.98f));
			}
			// The control points shift sideways, at right angles to the line in the XY plane, by
			// 0.3 of langth each.
			v1 += p.normalized * Vector3.Distance(startpos, v1);
			v2 = startpos + (targetpos - startpos)*0.7f;
			v2 += p.normalized * Vector3.Distance(targetpos, v2);

			_ani.clip = _ani.GetClip("fly");
			_ani.Play();
		}
	}

	public override void Init ()
	{
		objectName = "Bat";
		isDamage = true;
		isTimeStop = false;
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		_ani = GetComponent<Animation>();
		_ani.AddClip(idle, "idle");
		_ani.AddClip(fly, "fly");
		_ani.clip = _ani.GetClip("idle");
		_ani.Play();
	}

	public override void TimeStop (bool b)
	{
		// Disabling the Animation component freezes the clip, and FixedUpdate skips movement while
		// isTimeStop is set.
		isTimeStop = b;
		if(isTimeStop) {
			_ani.enabled = false;
		} else {
			_ani.enabled = true;
		}
	}
}
