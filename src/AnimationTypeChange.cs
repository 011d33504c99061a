/*
 * At start, sets every listed animation clip to legacy or not, following isLegacy, and gives all
 * of them one wrap mode.
 */
using UnityEngine;

public class AnimationTypeChange : MonoBehaviour {
	[SerializeField]
	private AnimationClip[] list_ani;

	public bool isLegacy = true;

	public WrapMode mode = WrapMode.Loop;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < list_ani.Length; i++) {
			list_ani[i].legacy = isLegacy;
			list_ani[i].wrapMode = this.mode;
		}
	}
}
