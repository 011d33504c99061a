// Stand-in for NGUI's UISprite (NGUI is not available here): a widget showing a sprite of an atlas by name; keeps
// the atlas, sprite name and fill amount.
using UnityEngine;

public class UISprite : UIWidget {
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;
	[SerializeField] float mFillAmount = 1f;

	public UIAtlas atlas {
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName {
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public float fillAmount {
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	// Sizes the widget to the sprite's pixel size when the atlas knows the sprite; otherwise leaves it as it is.
	public override void MakePixelPerfect() {
		UISpriteData sp = mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
		if (sp == null) return;
		base.MakePixelPerfect();
		width = sp.width;
		height = sp.height;
	}
}
