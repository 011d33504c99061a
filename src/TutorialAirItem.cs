/*
 * Runs a tutorial air pickup. While a collider tagged "balloon" stays in its trigger, it asks the
 * TutorialController for air through GetAir(airCount). If that succeeds, it plays the collect
 * effect and destroys itself when the effect's alpha tween ends; if not, it shakes and re-arms.
 * Its Animation plays only while the item is near the main camera. Init must run before Update,
 * because it caches the Animation and both transforms.
 */
using UnityEngine;
using System.Collections;

public class TutorialAirItem : MonoBehaviour {
	public string itemname;
	public int airCount = 1;
	protected TutorialController gamecore;
	protected bool istrigger;
	protected bool isMagnet;
	public GameObject effobj;
	public GameObject ptc;
	public SpriteRenderer[] sprites;
	public AudioClip clip;
	public bool isDelay;
	private Animation _ani;
	void Start(){
		Init();
	}
	void Update(){
		// Comparing squared distances avoids Abs: with dx = 10, 100 < 144 keeps the animation on.
		// The item must be within 12 units on both x and y.
		if((camTrans.position.x - objectTrans.position.x) * (camTrans.position.x - objectTrans.position.x)
		   < 12 * 12 ) {
			if((camTrans.position.y - objectTrans.position.y) * (camTrans.position.y - objectTrans.position.y)
			   < 12 * 12 ) {
				_ani.enabled = true;
			} else {
				_ani.enabled = false;
			}
		} 
		else {
			_ani.enabled = false;
		}
	}
	void OnTriggerStay2D(Collider2D col){
		if(gamecore.balloon._state == BalloonController.BalloonState.STATE_DEATH || 
		   gamecore.balloon._state == BalloonController.BalloonState.STATE_HOLD || 
		   gamecore.balloon._state == BalloonController.BalloonState.STATE_FROZEN){
			return;
		}
		if(col.tag.Equals("balloon") && !istrigger) {
			istrigger = true;
			TriggerEvent();
		}
	}
	public void Init(){
		itemname = "Air";
		// An isDelay item starts with istrigger already set, so it ignores the balloon until a
		// tween finish calls CreateFinishied.
		istrigger = isDelay;
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<TutorialController>();

		TweenPosition tp = GetComponent<TweenPosition>();
		if(tp != null) {
			// EventDelegate finds the callback by method name, so this string must match
			// CreateFinishied exactly; the same holds for "Finished" below.
			tp.AddOnFinished(new EventDelegate(this,"CreateFinishied"));
		}
		TweenScale ts = GetComponent<TweenScale>();
		if(ts != null) {
			ts.AddOnFinished(new EventDelegate(this,"CreateFinishied"));
		}
		
		_ani = GetComponent<Animation>();
		objectTrans = transform;
		camTrans = Camera.main.transform;
	}
	public void TriggerEvent(){
		if(gamecore.GetAir(airCount)) {
			effobj.SetActive(true);
			effobj.GetComponent<TweenAlpha>().AddOnFinished(new EventDelegate(this, "Finished"));
			TweenPosition tp = effobj.GetComponent<TweenPosition>();
			tp.ResetToBeginning();
			tp.PlayForward();
			
			for(int i = 0 ; i < sprites.Length; ++i) {
				sprites[i].enabled = false;
			}
			ptc.SetActive(true);
			gamecore.PlaySFX(clip, false, true);
		} else {
			// Clearing istrigger lets OnTriggerStay2D call TriggerEvent again on later physics
			// steps while the balloon stays inside.
			istrigger = false;
			FullAir();
		}
	}
	
	public void Finished(){
		Destroy(this.gameObject);
	}
	public void CreateFinishied()
	{
		istrigger = false;
	}

	bool isShake = false;
	Transform camTrans;
	Transform objectTrans;
	public void FullAir() {
		// isShake blocks overlapping shakes, which would record an already offset position as
		// ovec.
		if(!isShake) {
			StartCoroutine("ShakeAir");
		}
	}
	IEnumerator ShakeAir(){
		isShake = true;
		float power = 0;
		Vector3 vec = Vector3.right;
		Vector3 ovec = transform.localPosition;
		power = 0.05f;
		// Ten alternating steps of about 16 ms each. The offset starts at 0.05 and shrinks by 10%
		// per step, down to about 0.019 on the last step; the position is then restored.
		for(int i = 0; i < 10; ++i) {
			transform.localPosition = ovec + vec * power;
			vec = -vec;
			power *= 0.9f;
			yield return new WaitForSeconds(0.016f);
		}
		transform.localPosition = ovec;
		isShake = false;
	}
	
}
