/*
 * Shows up to two tutorial captions, picking each one's bitmap font once in Start from
 * Envirement.Instance.languege. SetEvent stores one target object and message name, which three
 * triggers share: Click from the button, a one-shot press when isTouchEvent is set, and a one-shot
 * two-finger touch when isTowTouchEvent is set. Update keeps the button collider matching
 * isClickEvent and advances the delay that limits Click.
 */
using System;
using UnityEngine;

public class TutorialTextEditer : MonoBehaviour
{
	public UILabel label_kor;

	public UILabel label_kor2;

	public BoxCollider buttonCollider;

	public bool isClickEvent = true;

	public GameObject textbox;

	public GameObject textbox2;

	public GameObject arrowRight;

	public GameObject pressRight;

	public GameObject arrowLeft;

	public GameObject pressLeft;

	public GameObject arrowUp;

	public GameObject pressUp;

	public GameObject arrowDown;

	public GameObject pressDown;

	public GameObject arrowUp2;

	public GameObject flowerImage;

	public GameObject ticket;

	public GameObject arrowUpgrade;

	public GameObject arrowCostume;

	public GameObject arrowItemStore;

	public GameObject arrowItemSlot1;

	public GameObject arrowItemSlot2;

	public GameObject arrowInfo;

	public GameObject arrowScore;

	public GameObject arrowStar;

	public GameObject arrowTicket;

	public GameObject arrowIsland;

	public bool isTouchEvent;

	public bool isTowTouchEvent;

	private GameObject eventObj;

	private string eventName;

	/// <summary>
	/// Seconds since the last accepted Click. It starts at 0, so Click is ignored for the first
	/// half second.
	/// </summary>
	private float clickDelay;

	public UILabel label_text
	{
		get
		{
			return this.label_kor;
		}
	}

	public UILabel label_text2
	{
		get
		{
			return this.label_kor2;
		}
	}

	private void Start()
	{
		if (this.label_kor != null)
		{
			this.label_kor.gameObject.SetActive(true);
			// Korean and both Chinese codes get their own fonts, and every other language code
			// falls back to Act_Font.
			if (Envirement.Instance.languege.Equals("kor"))
			{
				this.label_kor.bitmapFont = (Resources.Load("Fonts/Kor_Font", typeof(UIFont)) as UIFont);
			}
			else if (Envirement.Instance.languege.Equals("chitrad") || Envirement.Instance.languege.Equals("chisimp"))
			{
				this.label_kor.bitmapFont = (Resources.Load("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont);
			}
			else
			{
				this.label_kor.bitmapFont = (Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont);
			}
		}
		if (this.label_kor2 != null)
		{
			this.label_kor2.gameObject.SetActive(true);
			if (Envirement.Instance.languege.Equals("kor"))
			{
				this.label_kor2.bitmapFont = (Resources.Load("Fonts/Kor_Font", typeof(UIFont)) as UIFont);
			}
			else if (Envirement.Instance.languege.Equals("chitrad") || Envirement.Instance.languege.Equals("chisimp"))
			{
				this.label_kor2.bitmapFont = (Resources.Load("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont);
			}
			else
			{
				this.label_kor2.bitmapFont = (Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont);
			}
		}
	}

	private void Update()
	{
		if (!this.isClickEvent)
		{
			this.buttonCollider.enabled = false;
		}
		else
		{
			this.buttonCollider.enabled = true;
		}
		// Counting stops once 0.5 is reached, so the value stays small. At 60 fps, reaching 0.5
		// takes about 30 frames.
		if (this.clickDelay < 0.5f)
		{
			this.clickDelay += Time.deltaTime;
		}
		// Any press anywhere on screen fires here, without the click delay. The flag is cleared
		// even when no event name is set, so this fires at most once each time the flag is set.
		if (this.isTouchEvent && Input.GetMouseButtonDown(0))
		{
			if (this.eventName != null && !this.eventName.Equals(string.Empty))
			{
				this.eventObj.SendMessage(this.eventName);
			}
			this.isTouchEvent = false;
		}
		// Only exactly two touches count, so three or more do not fire.
		if (this.isTowTouchEvent && Input.touchCount == 2)
		{
			if (this.eventName != null && !this.eventName.Equals(string.Empty))
			{
				this.eventObj.SendMessage(this.eventName);
			}
			this.isTowTouchEvent = false;
		}
	}

	public void SetEvent(GameObject obj, string name)
	{
		this.eventObj = obj;
		this.eventName = name;
	}

	public void Click()
	{
		if (this.eventName != null && !this.eventName.Equals(string.Empty) && this.clickDelay >= 0.5f)
		{
			this.eventObj.SendMessage(this.eventName);
			// Resetting restarts the half-second wait before the next Click can send.
			this.clickDelay = 0f;
		}
	}

	public void Close()
	{
		base.gameObject.SetActive(false);
	}
}
