/*
 * Animates an NGUI sprite by cycling, in atlas order, through every atlas sprite whose name begins
 * with spriteName, at frame steps per second. Without loop, it stops on the last one.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGUISpriteAnimation : MonoBehaviour {

	[SerializeField]
	private float frame = 60;
	[SerializeField]
	private string spriteName;

	[SerializeField]
	private bool loop = true;

	private UISprite sprite;

	private List<string> list_name = new List<string>();

	private int index;

	private float timer;

	// Use this for initialization
	void Start () {
		sprite = GetComponent<UISprite>();

		for (int i = 0; i < sprite.atlas.spriteList.Count; i++) {
			// IndexOf returning 0 means the name starts with spriteName.
			if (sprite.atlas.spriteList[i].name.IndexOf(spriteName) == 0) {
				list_name.Add(sprite.atlas.spriteList[i].name);
			}
		}

		sprite.spriteName = list_name[0];
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;

		// At frame 60, a step happens once timer passes about 0.0167 s. The reset to zero drops
		// any excess time.
		if (timer > 1.0f / frame) {
			timer = 0.0f;
			index++;

			if (index >= list_name.Count && loop) {
				index = 0;
			}
			if (index >= list_name.Count) {
				index = list_name.Count - 1;
			}
			
			sprite.spriteName = list_name[index];
			// MakePixelPerfect resizes the widget to the new sprite's native size.
			sprite.MakePixelPerfect();
		}
	}
}
