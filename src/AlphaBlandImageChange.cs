/*
 * Runs a slideshow on two stacked sprites. After intervalTime seconds of rest, Update cross-fades
 * over blandTime seconds from the visible sprite to the hidden one. It then loads the next name
 * into the sprite that just faded out and flips index, so the next fade runs the other way. Names
 * come from spritenames in order, wrapping to 0, or at random when random is set. Start needs at
 * least two names.
 */
using UnityEngine;

public class AlphaBlandImageChange : MonoBehaviour {
	[SerializeField]
	private UISprite alphasprite_0;
	[SerializeField]
	private UISprite alphasprite_1;
	public string[] spritenames;
	public float blandTime;
	public float intervalTime;
	public bool random;
    
	/// <summary>
	/// 0 while alphasprite_0 is the sprite fading out, 1 while alphasprite_1 is.
	/// </summary>
	public int index = 0;
	public int spriteindex0 = 0;
	public int spriteindex1 = 1;
	public float timer;
	public float timer2;

	void Start () {
		timer = 0.0f;
		timer2 = 0.0f;
        
		alphasprite_0.alpha = 1.0f;
		alphasprite_1.alpha = 0.0f;

		if (random) {
			spriteindex0 = Random.Range(0, spritenames.Length);
			spriteindex1 = GetRandom(spriteindex0);
	        alphasprite_0.spriteName = spritenames[spriteindex0];
	        alphasprite_1.spriteName = spritenames[spriteindex1];
		} else {
			spriteindex0 = 0;
			spriteindex1 = 1;
			alphasprite_0.spriteName = spritenames[0];
			alphasprite_1.spriteName = spritenames[1];
		}
	}

	void Update () {
		if (timer < intervalTime) {
			timer += Time.deltaTime;
		} else {
			timer2 += Time.deltaTime;
			if (timer2 < blandTime) {
				if (index == 0) {
					// Steps of deltaTime / blandTime add up to about 1 over the blend; for
					// example, 0.02 / 0.5 gives 0.04 per frame across 25 frames.
					alphasprite_0.alpha -= Time.deltaTime / blandTime;
					alphasprite_1.alpha += Time.deltaTime / blandTime;
				} else {
					alphasprite_0.alpha += Time.deltaTime / blandTime;
					alphasprite_1.alpha -= Time.deltaTime / blandTime;
				}
			} else {
				timer = 0;
				timer2 = 0;
				if (random) {
					if (index == 0) {
						spriteindex0 = GetRandom (spriteindex1);
					} else {
						spriteindex1 = GetRandom (spriteindex0);
					}
				} else {
					if (index == 0) {
						// The hidden slot takes the name after the visible one; with 3 names, a
						// visible index of 2 wraps to 0.
						spriteindex0 = spriteindex1 + 1;
						if (spriteindex0 > spritenames.Length - 1) {
							spriteindex0 = 0;
						}
					} else {
						spriteindex1 = spriteindex0 + 1;
						if (spriteindex1 > spritenames.Length - 1) {
							spriteindex1 = 0;
						}
					}
				}
				alphasprite_0.spriteName = spritenames[spriteindex0];
				alphasprite_1.spriteName = spritenames[spriteindex1];

				index++;
				index %= 2;
			}
		}
	}

	private int GetRandom(int i) {
		int newidx = Random.Range (0, spritenames.Length);
		// Draws again until the index differs from i, so consecutive pictures never repeat.
		while (newidx == i) {
			newidx = Random.Range (0, spritenames.Length);
		}
		return newidx;
	}
}
