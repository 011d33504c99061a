/*
 * Shows mission progress as a filling gauge and a remaining-count label. init sets the maximum and
 * count, AddGage adds one per arrival, and IsUpdate, called each frame by its owner, eases the
 * fill toward iscount / maxCount. When the count reaches the maximum, it plays the success
 * sequence and fills the gauge from 0 to 1 over half a second. Outside the tutorial, IsUpdate does
 * nothing until a 4.2-second intro finishes.
 */
using UnityEngine;
using System.Collections;

public class MissionRound : MonoBehaviour {
	public GameObject 			bg;
	public UISprite 			sprite_gage,
								sprite_icon_big,sprite_icon;
	public TweenAlpha 			spriteNumber;
	public UILabel				sprite_iscount;
	public GameObject			clearEffObj;
	public TweenAlpha			glow_ring;
	public TweenAlpha			glow_icon;
	public TweenAlpha			glow_big;
	public GameObject 			ptcObj1;
	public GameObject			ptcObj2;
	private float maxCount = 99;
	public float iscount;
	private float successTime;
	private bool isStart,issuccess;
	public bool isTutorial;
	[SerializeField] private AudioClip missionClip;

	/// <summary>
	/// The fill grows each frame by the target fraction per second, then snaps to the target once
	/// it reaches or passes it. For example, max 20 and count 5 give a target of 0.25, approached
	/// at 0.25 per second.
	/// </summary>
	public void IsUpdate() {
		if(!isStart) return;
		if(!issuccess) {
			if(iscount < maxCount) {
				if(sprite_gage.fillAmount < iscount / maxCount)
					sprite_gage.fillAmount += iscount / maxCount * Time.deltaTime;
				else
					sprite_gage.fillAmount = iscount / maxCount;
			}
			else {
				// successTime is 0 only on the first frame at the maximum, because it grows right
				// after, so SuccessEventStart fires once; issuccess then stops all further
				// updates.
				if(successTime == 0f) SuccessEventStart();
				if(successTime < 1f) {
					successTime += Time.deltaTime * 2;
				}
				else {
					issuccess = true;
					successTime = 1;
				}
				sprite_gage.fillAmount = successTime;
			}
		}
	}

	/// <summary>
	/// The label shows how many remain: _max 20 and _count 5 display 15. isTutorial skips the intro
	/// and enables updates at once.
	/// </summary>
	public void init(int _max, int _count) {
		successTime = 0f;
		maxCount = _max;
		iscount = _count;
		spriteNumber.gameObject.SetActive(false);
		sprite_iscount.text = (_max - _count).ToString();
		bg.SetActive(false);
		sprite_icon.gameObject.SetActive(false);
		if(isTutorial) {
			isStart = true;
			sprite_icon_big.gameObject.SetActive(false);
			bg.SetActive(true);
			sprite_icon.gameObject.SetActive(true);
		}
		else {
			StartCoroutine("CountFadeInCoroutine");
		}
	}

	/// <summary>
	/// Shows the background and big icon, then the small icon 2 seconds later, then the number
	/// along with a fade of the small icon to 0.3 alpha. Updates start 4.2 seconds after the call.
	/// </summary>
	IEnumerator CountFadeInCoroutine() {
		bg.SetActive(true);
		sprite_icon_big.gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		sprite_icon.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.2f);
		spriteNumber.gameObject.SetActive(true);
		sprite_icon.GetComponent<TweenAlpha>().ResetToBeginning();
		sprite_icon.GetComponent<TweenAlpha>().from = 1;
		sprite_icon.GetComponent<TweenAlpha>().to = .3f;
		sprite_icon.GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(1f);
		isStart = true;
	}

	/// <summary>
	/// Called by the HUD when a flower reaches the gauge; lowers the remaining label by one and
	/// pulses the small icon.
	/// </summary>
	public void AddGage() {
		iscount ++;
		sprite_iscount.text = ((int)(maxCount - iscount)).ToString();
		StartCoroutine("IconRotation");
	}

	IEnumerator IconRotation() {
		sprite_icon.GetComponent<TweenRotation>().ResetToBeginning();
		sprite_icon.GetComponent<TweenRotation>().PlayForward();
		bool b = true;
		float t = 0;
		while(b) {
			t+= Time.deltaTime;
			if(t > 1f) {
				t = 1;
				b = false;
			}
			// Alpha traces half a sine wave over 1 second: 0.3 at the start, 1.3 at 0.5 seconds,
			// back to 0.3 at the end.
			sprite_icon.alpha = Mathf.Sin(t * 180 * Mathf.Deg2Rad) + .3f;
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Destroys obj after t seconds if it still exists by then.
	/// </summary>
	private IEnumerator ObjectDestroy(GameObject obj, float t) {
		yield return new WaitForSeconds(t);
		if(obj != null) {
			Destroy(obj);
		}
	}

	/// <summary>
	/// Plays the mission sound through the tagged object's GameController, or through its
	/// TutorialController when it has no GameController.
	/// </summary>
	public void SuccessEventStart() {
		if(GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>() != null) {
			GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().PlaySFX(missionClip,false,true);
		}
		else {
			GameObject.FindGameObjectWithTag("GameController").GetComponent<TutorialController>().PlaySFX(missionClip,false,true);
		}
		sprite_icon.GetComponent<TweenRotation>().ResetToBeginning();
		sprite_icon.GetComponent<TweenRotation>().PlayForward();
		StartCoroutine("SuccessAnimation");
	}

	/// <summary>
	/// Skipped entirely without clearEffObj. Otherwise the ring glow starts and the number hides;
	/// at 0.5 s the first particles appear and the icon fades from 0.3 to 0; at 0.8 s the
	/// background fades out and the big glow plays; at 1.1 s the second particles appear.
	/// </summary>
	IEnumerator SuccessAnimation() {
		if(clearEffObj == null) yield break;
		clearEffObj.SetActive(true);
		glow_ring.PlayForward();
		spriteNumber.gameObject.SetActive(false);
		yield return new WaitForSeconds(.5f);
		this.ptcObj1.SetActive(true);
		sprite_icon.GetComponent<TweenAlpha>().ResetToBeginning();
		sprite_icon.GetComponent<TweenAlpha>().from = .3f;
		sprite_icon.GetComponent<TweenAlpha>().to = 0;
		sprite_icon.GetComponent<TweenAlpha>().PlayForward();
		glow_icon.PlayForward();
		yield return new WaitForSeconds(.3f);
		bg.GetComponent<TweenAlpha>().PlayReverse();
		glow_big.PlayForward();
		yield return new WaitForSeconds(.3f);
		this.ptcObj2.SetActive(true);
	}
}
