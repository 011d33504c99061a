/*
 * Each balloon contact with the trigger clones the ptc2 particle system at the balloon's position,
 * parents the clone to this object and tracks it in ptc_list. Update destroys clones that have
 * stopped playing. TimeStop pauses or resumes the animator, the tween, ptc and every tracked
 * clone.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaterFallObject : ObjectController
{
	[SerializeField]
	private Animator waterfallAni;
	[SerializeField]
	private TweenPosition waterfallTween;
	[SerializeField]
	private ParticleSystem ptc;
	[SerializeField]
	private ParticleSystem ptc2;
	private List<ParticleSystem> ptc_list = new List<ParticleSystem>();


	void Update(){
		for(int i=0;i<ptc_list.Count;i++){
			if(ptc_list[i] != null){
				if(!ptc_list[i].isPlaying){
					Destroy(ptc_list[i].gameObject);
					// At most one finished clone is removed per frame; the break keeps the loop
					// from running on after RemoveAt shifts the later entries down.
					ptc_list.RemoveAt(i);
					break;
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.tag.Equals("balloon") && !isTimeStop){
			GameObject g = (GameObject)GameObject.Instantiate(ptc2.gameObject);
			g.transform.parent = transform;
			g.transform.position = col.gameObject.transform.position;
			g.SetActive(true);
			g.GetComponent<ParticleSystem>().Play();
			ptc_list.Add(g.GetComponent<ParticleSystem>());
		}
	}

	public override void Init ()
	{
		objectName = "Waterfall";
		isDamage = false;
		isTimeStop = false;	
	}

	public override void TimeStop(bool b){
		isTimeStop = b;
		if(b){
			if(waterfallAni != null){
				waterfallAni.speed = 0.0f;
			}

			if(waterfallTween != null){
				waterfallTween.enabled = false;
			}

			ptc.playbackSpeed = 0.0f;
			for(int i=0;i<ptc_list.Count;i++){
				if(ptc_list[i] != null){
					ptc_list[i].playbackSpeed = 0.0f; 
				}
			}
		} else {
			if(waterfallAni != null){
				waterfallAni.speed = 1.0f;
			}

			if(waterfallTween != null){
				// On resume the tween is played forward rather than only re-enabled.
				waterfallTween.PlayForward();
			}

			ptc.playbackSpeed = 1.0f;

			for(int i=0;i<ptc_list.Count;i++){
				if(ptc_list[i] != null){
					ptc_list[i].playbackSpeed = 1.0f;
				}
			}
		}
	}
}
