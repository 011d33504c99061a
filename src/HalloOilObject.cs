/*
 * A pooled mud bubble. Play revives it and FixedUpdate pins its x to the waterfall spawner's x. A
 * collision or five seconds of unpaused life sends it through Destroy, which hides it and, after
 * 0.7 s, deactivates it and clears alive so the waterfall can reuse it.
 */
using UnityEngine;
using System.Collections;

public class HalloOilObject : ObjectController {
	
	private HalloGameController hcore;
	
	public GameObject ptc;
	private ParticleSystem particles;
	
	public bool alive;
	private float timer;
	
	private HalloMudWaterFallObject mudObj;
	bool isinit;
	
	void Update()
	{
		if(isTimeStop)
			return;
		
		if(alive)
		{
			timer += Time.deltaTime;
			
			// Past 5 s of live time the bubble is destroyed as if it had hit something.
			if(timer > 5){
				StartCoroutine("Destroy");
			}
		}
	}
	
	void FixedUpdate()
	{
		transform.position = new Vector3(mudObj.spawner.transform.position.x, transform.position.y, transform.position.z);
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		// Any collision ends the bubble; only a balloon not yet in STATE_CLEAR also gets the oil
		// shower.
		particles.Play();
		StartCoroutine("Destroy");
		if(col.gameObject.tag.Equals("balloon") && hcore.balloon._state != BalloonController.BalloonState.STATE_CLEAR)
		{
			hcore.balloon.OilShower();
		}
	}
	
	public override void Init ()
	{
		objectName = "Oil";
		isDamage = false;
		isTimeStop = false;
		
		
		hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();
		
		// Play and Destroy both use the particle system made here from ptc.
		if(ptc != null){
			GameObject obj = (GameObject)GameObject.Instantiate(ptc);
			obj.transform.parent = transform;
			obj.transform.position = transform.position;
			particles = obj.GetComponent<ParticleSystem>();
			particles.Stop();
		}

		isinit = true;
		
		// The bubble starts inactive until the waterfall calls Play.
		gameObject.SetActive(false);
	}
	
	public void SetMud(HalloMudWaterFallObject obj)
	{
		mudObj = obj;
	}

	public override void TimeStop(bool b)
	{
		isTimeStop = b;
		
		if(b){
			//일단 파티클은 냅둔다
			GetComponent<Rigidbody2D>().isKinematic = true;
			GetComponent<TweenScale>().enabled = false;
		}else{
			GetComponent<Rigidbody2D>().isKinematic = false;
			GetComponent<TweenScale>().enabled = true;
		}
	}
	
	public void Play()
	{
		alive = true;
		gameObject.SetActive(true);
		GetComponent<CircleCollider2D>().enabled = true;
		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<SpriteRenderer>().enabled = true;
		particles.Stop();
		GetComponent<TweenScale>().ResetToBeginning();
		GetComponent<TweenScale>().PlayForward();
		
	}
	
	IEnumerator Destroy()
	{
		if(!alive)
			yield break;
		// Collider, physics and sprite go off after one frame, but the object stays active 0.7 s
		// longer so its child particles can keep playing.
		yield return new WaitForEndOfFrame();
		GetComponent<CircleCollider2D>().enabled = false;
		GetComponent<Rigidbody2D>().isKinematic = true;
		GetComponent<SpriteRenderer>().enabled = false;
		
		yield return new WaitForSeconds(0.7f);
		// Clearing alive is what lets CreateMud treat this bubble as free again.
		alive = false;
		timer = 0f;
		particles.time = 0f;
		particles.Stop();
		transform.eulerAngles = Vector3.zero;
		gameObject.SetActive(false);
	}
}
