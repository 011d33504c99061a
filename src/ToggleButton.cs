/*
 * Turns a UIButton into an on/off switch held in isValue. Awake takes the button's normal and
 * pressed sprites as the off and on sprites and registers a click handler that flips isValue. The
 * handler then restyles the button, either by swapping sprite sets or by setting its default
 * colour, as isSpriteChange chooses at Awake. SetValue sets the state from code.
 */
using UnityEngine;

public class ToggleButton : MonoBehaviour 
{
	public bool isValue;

	[SerializeField]
	private string offsprite;
	[SerializeField]
	private string offhoversprite;

	[SerializeField]
	private string onsprite;
	[SerializeField]
	private string onhoversprite;

	private bool isinit;

	public bool isSpriteChange = true; 

	[SerializeField]
	private Color offColor = Color.black;
	[SerializeField]
	private Color onColor = Color.white;

	void Awake()
	{
		Init();

		if(isSpriteChange)
		{
			GetComponent<UIButton>().onClick.Add(new EventDelegate(this,"ButtonPress"));
			SetSprite();
		}
		else
		{
			// Handlers are registered by method name, so ButtonPress and ButonPressColor must keep
			// those exact names.
			GetComponent<UIButton>().onClick.Add(new EventDelegate(this,"ButonPressColor"));
			SetColor();
		}
	}

	public void Init()
	{
		// Runs once only: after SetSprite has written the on sprite into normalSprite, a second
		// run would copy it into offsprite and lose the off image.
		if(isinit)
			return;

		isinit = true;

		UIButton button = GetComponent<UIButton>();
		offsprite = button.normalSprite;
		onsprite = button.pressedSprite;
	}

	public void DeleteEventDelegate()	
	{
		if(isSpriteChange)
		{
			GetComponent<UIButton>().onClick.Remove(new EventDelegate(this,"ButtonPress"));
		}
		else
		{
			GetComponent<UIButton>().onClick.Remove(new EventDelegate(this,"ButonPressColor"));
		}
	}

	public void SetValue(bool b)
	{
		isValue = b;

		if(isSpriteChange)
			SetSprite();
		else
			SetColor();
	}

	public void ButtonPress()
	{
		isValue = !isValue;

		SetSprite();
	}

	public void ButonPressColor()
	{
		isValue = !isValue;

		SetColor();
	}

	public void SetColor()
	{
		UIButton button = GetComponent<UIButton>();

		if(isValue){
			button.defaultColor = onColor;
		}else{
			button.defaultColor = offColor;
		}
	}

	public void SetSprite()
	{		
		UIButton button = GetComponent<UIButton>();

		if(isValue == true)
		{			
			button.normalSprite = onsprite;
			button.hoverSprite = onsprite;
			button.pressedSprite = onhoversprite;
			button.disabledSprite = onsprite;
		}
		else
		{			
			button.normalSprite = offsprite;
			button.hoverSprite = offsprite;
			button.pressedSprite = offhoversprite;
			button.disabledSprite = offsprite;
		}
	}
}
