// Stand-in for NGUI's UIButton (NGUI is not available here): a tappable widget. OnClick (what a tap on it does)
// runs the onClick delegates with UIButton.current set, unless the button is disabled or inactive. The state
// sprites and colour are kept; the normal ones are shown on the object's sprite widget.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour {
	// The button whose onClick is running.
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	string mNormalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	Color mDefaultColor;
	bool mColorSet;

	// Sprite shown when idle; at first the sprite the object's UISprite shows.
	public string normalSprite {
		get {
			if (mNormalSprite == null) {
				UISprite sp = GetComponent<UISprite>();
				if (sp != null) mNormalSprite = sp.spriteName;
			}
			return mNormalSprite;
		}
		set {
			mNormalSprite = value;
			UISprite sp = GetComponent<UISprite>();
			if (sp != null) sp.spriteName = value;
		}
	}

	// Colour when idle; at first the colour of the object's widget.
	public Color defaultColor {
		get {
			if (!mColorSet) {
				UIWidget w = GetComponent<UIWidget>();
				return w != null ? w.color : Color.white;
			}
			return mDefaultColor;
		}
		set {
			mDefaultColor = value;
			mColorSet = true;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) w.color = value;
		}
	}

	public void OnClick() {
		if (current != null || !enabled || !gameObject.activeInHierarchy) return;
		current = this;
		try {
			EventDelegate.Execute(onClick);
		} finally {
			current = null;
		}
	}
}
