// Stand-in for NGUI's UIToggle (NGUI is not available here): an on/off checkbox; keeps its state.
using UnityEngine;

public class UIToggle : MonoBehaviour {
	bool mIsActive;

	public bool value {
		get { return mIsActive; }
		set { mIsActive = value; }
	}

	public void Set(bool state) {
		mIsActive = state;
	}
}
