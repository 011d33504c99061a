/*
 * Runs a mud waterfall hazard. When a balloon enters the trigger, the red-eye sprites fade in and
 * the mud column grows from zero height. After that, a pool of ten reusable bubble objects is fed
 * from the spawner while the end sprites cycle. Bubbles get this object through SetMud and are
 * reused once their alive flag drops, and TimeStop freezes the timers and the bubble feed.
 */
using UnityEngine;
using System.Collections;

public class HalloMudWaterFallObject : ObjectController {

	private HalloGameController hcore;
	[SerializeField]
	private GameObject mud;
	[SerializeField]
	private SpriteRenderer[] redEye;
	private TweenAlpha[] redEyeTween = new TweenAlpha[2];
	[SerializeField]
	private TweenPosition tp_mud;
	[SerializeField]
	private SpriteRenderer[] end_water;
	[SerializeField]
	private TriggerCheck trigger;
	public GameObject spawner;
	[SerializeField]
	private GameObject mudBubble;
	private System.Collections.Generic.List<GameObject> objectList = new System.Collections.Generic.List<GameObject>();
	private int listIndex;
	private bool isinit;
	private bool isMudFlowing;

	public override void Init()
	{
		objectName = "MudWaterFall";
		
		isDamage = false;
		isTimeStop = false;
		isMudFlowing = false;
		
		hcore = GameObject.FindGameObjectWithTag("GameController").GetComponent<HalloGameController>();
		
		mud.SetActive(false);
		
		redEyeTween[0] = redEye[0].GetComponent<TweenAlpha>();
		redEyeTween[1] = redEye[1].GetComponent<TweenAlpha>();
		redEyeTween[0].enabled = false;
		redEyeTween[1].enabled = false;
		redEye[1].color = new Color(1,1,1,0);
		redEye[0].color = new Color(1,1,1,0);
		
		end_water[2].enabled = false;
		end_water[1].enabled = false;
		end_water[0].enabled = true;
		
		// The pool is built only on the first Init, so later resets reuse the same ten bubbles
		// instead of adding more.
		if(!isinit){
			for(int i=0;i<10;i++){
				GameObject obj = (GameObject)GameObject.Instantiate(mudBubble);
				obj.transform.parent = GameObject.FindGameObjectWithTag("Effects").transform;
				obj.transform.position = spawner.transform.position;
				obj.SetActive(false);
				obj.GetComponent<HalloOilObject>().Init();
				obj.GetComponent<HalloOilObject>().SetMud(this);
				objectList.Add(obj);
			}
		}
		isinit = true;
		
		// Stops loops left from an earlier run so that a reset starts clean.
		StopAllCoroutines();
	}
	
	void Update()
	{
		if(isTimeStop)
			return;
		
		// OilShower is called on every frame while the trigger reports contact, not just once.
		if(trigger.isTrigger){
			hcore.balloon.OilShower();
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// isDamage is cleared only in Init, so this fires once per Init.
		if(col.gameObject.tag.Equals("balloon") && !isDamage)
		{
			isDamage = true;
			StartCoroutine("StartMud");
		}
	}
	
	IEnumerator StartMud()
	{
		// Alpha rises 2 per second but is drawn at half, so starting from 0 it ends near 0.5 after
		// about 0.5 s of unpaused time.
		bool isAlpha = true;
		float curA = redEye[0].color.a;
		while(isAlpha){
			if(!isTimeStop){
				curA += Time.deltaTime * 2;
				redEye[0].color = new Color(1,1,1,curA * 0.5f);
				redEye[1].color = new Color(1,1,1,curA * 0.5f);
				if(curA >= 1){
					isAlpha = false;
				}
			}
			yield return new WaitForEndOfFrame();
		}
		if(redEyeTween[0] != null)
		{
			redEyeTween[0].PlayForward();
		}
		
		if(redEyeTween[1] != null)
		{
			redEyeTween[1].PlayForward();
		}
		
		
		bool isEnable = true;
		float scaleY = 0;
		// The target height is the mud's Y scale as found here; with maxY 2, scaleY gains 4 per
		// second and reaches it in about 0.5 s.
		float maxY = mud.transform.localScale.y;
		
		mud.transform.localScale = new Vector3(1,0,1);
		mud.SetActive(true);
		
		while(isEnable){
			if(!isTimeStop){
				scaleY += Time.deltaTime * maxY * 2;
				mud.transform.localScale = new Vector3(1,scaleY,1);
				
				if(scaleY >= maxY){
					isEnable = false;
				}
			}
			yield return new WaitForEndOfFrame();
		}
		isMudFlowing = true;
		StartCoroutine("CreateMud");
		StartCoroutine("ChangeSprite");
	}
	
	IEnumerator ChangeSprite()
	{
		bool b = true;
		float t = 0;
		int idx = 0;
		end_water[2].enabled = false;
		end_water[1].enabled = false;
		end_water[0].enabled = true;
		
		while(b){
			if(!isTimeStop)
				t += Time.deltaTime;
			// Every 0.3 s of unpaused time one sprite hides and the next shows; subtracting 0.3
			// keeps the leftover time, and idx 2 wraps to sprite 0.
			if(t > 0.3f)
			{
				end_water[idx].enabled = false;
				end_water[(idx+1)%3].enabled = true;
				t -= 0.3f;
				idx ++;
				idx %= 3;
			}
			yield return new WaitForEndOfFrame();
		}
	}
	
	IEnumerator CreateMud()
	{
		yield return new WaitForSeconds(1);
		while(isDamage)
		{
			yield return new WaitForSeconds(1);
			if(!isTimeStop){
				// A live bubble is skipped this tick after a one-frame wait, while a free one is
				// moved to the spawner and replayed.
				if(objectList[listIndex] != null){
					HalloOilObject h = objectList[listIndex].GetComponent<HalloOilObject>();
					if(h.alive)
						yield return null;
					else
					{
						h.transform.position = spawner.transform.position;
						h.Play();
					}
				}
				listIndex ++;
				if(listIndex >= objectList.Count)
					listIndex = 0;
			}
		}
	}

	public override void TimeStop (bool b)
	{
		isTimeStop = b;
		
		// Only CreateMud stops; the other loops keep running but don't advance while isTimeStop is
		// set.
		if(b){
			StopCoroutine("CreateMud");
			
			tp_mud.enabled = false;
		}else{
			if(isMudFlowing)
				StartCoroutine("CreateMud");
			tp_mud.enabled = true;
		}
	}
}
