// Stand-in for NGUI's TweenAlpha (NGUI is not available here): fades from `from` to `to` the alpha of the
// object's widget or panel (UIRect), else of its SpriteRenderer, else of a widget below it.
using UnityEngine;

public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;

	bool mCached;
	UIRect mRect;
	SpriteRenderer mSr;
	float mAlpha = 1f;

	void Cache() {
		mCached = true;
		mRect = GetComponent<UIRect>();
		mSr = GetComponent<SpriteRenderer>();
		if (mRect == null && mSr == null) mRect = GetComponentInChildren<UIRect>();
	}

	public float value {
		get {
			if (!mCached) Cache();
			if (mRect != null) return mRect.alpha;
			if (mSr != null) return mSr.color.a;
			return mAlpha;
		}
		set {
			if (!mCached) Cache();
			if (mRect != null) {
				mRect.alpha = value;
			} else if (mSr != null) {
				Color c = mSr.color;
				c.a = value;
				mSr.color = c;
			} else {
				mAlpha = value;
			}
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) {
		value = Mathf.Lerp(from, to, factor);
	}
}
