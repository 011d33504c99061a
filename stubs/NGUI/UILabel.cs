// Stand-in for NGUI's UILabel (NGUI is not available here): a text widget; keeps its text, bitmap font and size.
using UnityEngine;

public class UILabel : UIWidget {
	[SerializeField] string mText = "";
	[SerializeField] UIFont mFont;
	[SerializeField] int mFontSize = 16;

	public string text {
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public UIFont bitmapFont {
		get { return mFont; }
		set { mFont = value; }
	}

	public int fontSize {
		get { return mFontSize; }
		set { mFontSize = value; }
	}
}
