// Stand-in for NGUI's UIPanel (NGUI is not available here): a group of widgets with its own alpha and a clip
// region that can be scrolled (clipOffset).
using UnityEngine;

public class UIPanel : UIRect {
	[SerializeField] float mAlpha = 1f;
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public override float alpha {
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public Vector2 clipOffset {
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}

	// Size of the panel's view: the screen (the stand-in does not clip).
	public Vector2 GetViewSize() {
		return new Vector2(Screen.width, Screen.height);
	}
}
