// Stand-in for NGUI's UIProgressBar (NGUI is not available here): keeps its value, 0 to 1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour {
	[SerializeField] float mValue = 1f;

	public float value {
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
