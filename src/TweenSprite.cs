/*
 * Cycles a SpriteRenderer through sprites in a loop while isPlay is set.
 */
using UnityEngine;

public class TweenSprite : MonoBehaviour {

	[SerializeField]
	private SpriteRenderer renderer;

	[SerializeField]
	private Sprite[] sprites;

	public float frame = 60.0f;

	private int index = 0;
	private float timer = 0.0f;

	public bool isPlay = true;

	// Use this for initialization
	void Start () {
		renderer.sprite = sprites[0];
	}
	
	// Update is called once per frame
	void Update () {
		if (isPlay) {
			timer += Time.deltaTime;
			// frame counts 60 Hz ticks per step: frame 60 advances once per second, and frame 6
			// ten times per second.
			if (timer >= frame / 60.0f) {
				timer = 0.0f;
				// Start already showed sprites[0], and the first step assigns it again, so the
				// first frame is held for two intervals.
				renderer.sprite = sprites[index];
				index++;
				if (index >= sprites.Length) {
					index = 0;
				}
			}
		}
	}
}
