/*
 * Steps a SpriteRenderer through the sprites array at frame steps per second once animationStart
 * is set. type chooses one-shot, looping or ping-pong playback. With isSmooth, Start adds a
 * transparent child SpriteRenderer; even indices are drawn by the main renderer and odd ones by
 * the child, and the two cross-fade over each step. With ChangeCollider, each step replaces the
 * PolygonCollider2D so its shape follows the new sprite, keeping the trigger flag read in Init.
 */
using UnityEngine;

public class SpriteAnimation : MonoBehaviour {

	public enum SpriteAnimationType {
		ONCE = 0,
		LOOP = 1,
		PINGPONG_ONCE = 2,
		PINGPONG_LOOP = 3
	}

	public SpriteAnimationType type;
	public float frame = 60.0f;

	public bool isSmooth = false;

	public bool ChangeCollider = false;

	private bool istrigger;

	public bool animationStart = false;

	[SerializeField]
	private Sprite[] sprites;

	private SpriteRenderer sprite;
	private SpriteRenderer sprite2;

	public int spriteIndex = 0;

	public float timer = 0.0f;

	//for pingpong case
	private bool reverce = false;

	// Use this for initialization
	void Start () {
		Init();

		// Init runs before the child renderer exists, so this first Init leaves it untouched.
		// Later Init calls also load sprites[1] into it, which needs at least two sprites.
		if (isSmooth) {
			GameObject obj = new GameObject();
			obj.transform.parent = sprite.gameObject.transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			obj.transform.localEulerAngles = Vector3.zero;
			sprite2 = obj.AddComponent<SpriteRenderer>();
			sprite2.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		}
	}

	public void Init() {
		sprite = GetComponent<SpriteRenderer>();
		spriteIndex = 0;
		timer = 0.0f;

		sprite.sprite = sprites[spriteIndex];
		if (sprite2 != null) {
			sprite2.sprite = sprites[spriteIndex + 1];
			sprite2.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		}

		if (sprite.GetComponent<PolygonCollider2D>() != null) {
			// The trigger flag is saved here so that colliders recreated during playback keep it.
			istrigger = sprite.GetComponent<PolygonCollider2D>().isTrigger;
		}
	}

	// Update is called once per frame
	void Update () {
		if (animationStart) {
			timer += Time.deltaTime;

			if (!isSmooth) {
				// Example: at frame 60, a step happens once timer passes 1/60 s.
				if (timer > 1.0f / frame) {
					timer = 0.0f;

					if (!reverce) {
						spriteIndex++;
					} else {
						spriteIndex--;
					}

					// Example with 4 sprites in PINGPONG_LOOP: indices go 0,1,2,3. Stepping to 4
					// flips direction and lands on 2, then 1 and 0. Stepping to -1 flips back to
					// 1, so the end frames are not shown twice.
					if (!reverce && spriteIndex >= sprites.Length) {
						if (type == SpriteAnimationType.ONCE) {
							// ONCE stops and shows the first sprite again.
							animationStart = false;
							spriteIndex = 0;
						} else if (type == SpriteAnimationType.LOOP) {
							spriteIndex = 0;
						} else if (type == SpriteAnimationType.PINGPONG_LOOP) {
							reverce = !reverce;
							spriteIndex = sprites.Length - 2;
						} else if (type == SpriteAnimationType.PINGPONG_ONCE) {
							reverce = !reverce;
							spriteIndex = sprites.Length - 2;
						}
					} else if (reverce && spriteIndex < 0) {
						if (type == SpriteAnimationType.PINGPONG_LOOP) {
							reverce = !reverce;
							spriteIndex = 1;
						} else if (type == SpriteAnimationType.PINGPONG_ONCE) {
							// PINGPONG_ONCE stops after the return pass, showing sprite 0 with the
							// direction reset to forward.
							animationStart = false;
							reverce = !reverce;
							spriteIndex = 0;
						}
					}								

					sprite.sprite = sprites[spriteIndex];
					if (ChangeCollider) {
						Destroy(sprite.GetComponent<PolygonCollider2D>());
						sprite.gameObject.AddComponent<PolygonCollider2D>().isTrigger = istrigger;
					}
				}
			} else {
				if (spriteIndex % 2 == 0) {
					// The alpha timer*frame rises from 0 to about 1 over one step. For an even
					// index, the main renderer, holding the new frame, fades in while the child
					// fades out; odd indices swap the roles.
					sprite.color = new Color(1.0f, 1.0f, 1.0f, timer * frame);
					sprite2.color = new Color(1.0f, 1.0f, 1.0f, 1.0f - timer * frame);
				} else {
					sprite2.color = new Color(1.0f, 1.0f, 1.0f, timer * frame);
					sprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f - timer * frame);
				}

				if (timer > 1.0f / frame) {
					timer = 0.0f;
					
					if (!reverce) {
						spriteIndex++;
					} else {
						spriteIndex--;
					}
					
					if (!reverce && spriteIndex >= sprites.Length) {
						if (type == SpriteAnimationType.ONCE) {
							animationStart = false;
							spriteIndex = 0;
						} else if (type == SpriteAnimationType.LOOP) {
							spriteIndex = 0;
						} else if (type == SpriteAnimationType.PINGPONG_LOOP) {
							reverce = !reverce;
							spriteIndex = sprites.Length - 2;
						} else if (type == SpriteAnimationType.PINGPONG_ONCE) {
							reverce = !reverce;
							spriteIndex = sprites.Length - 2;
						}
					} else if (reverce && spriteIndex < 0) {
						if (type == SpriteAnimationType.PINGPONG_LOOP) {
							reverce = !reverce;
							spriteIndex = 1;
						} else if (type == SpriteAnimationType.PINGPONG_ONCE) {
							animationStart = false;
							reverce = !reverce;
							// This smooth path ends PINGPONG_ONCE on index 1, whereas the stepped
							// path ends on 0.
							spriteIndex = 1;
						}
					}
					
					// Only the renderer matching the new index's parity gets the new sprite. The
					// other keeps the previous frame for the cross-fade.
					if (spriteIndex % 2 == 0) {
						sprite.sprite = sprites[spriteIndex];
						if (ChangeCollider) {
							Destroy(sprite.GetComponent<PolygonCollider2D>());
							sprite.gameObject.AddComponent<PolygonCollider2D>().isTrigger = istrigger;
						}
					} else {
						sprite2.sprite = sprites[spriteIndex];
						if (ChangeCollider) {
							Destroy(sprite2.GetComponent<PolygonCollider2D>());
							sprite2.gameObject.AddComponent<PolygonCollider2D>().isTrigger = istrigger;
						}
					}
					
				}
			}
		}
	}
}
