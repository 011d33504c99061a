// Stand-in for NGUI's UIAtlas (NGUI is not available here): a named list of sprites (no texture). A blank one
// (as Resources gives) has no sprites.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour {
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	// The sprite of that name, or null.
	public UISpriteData GetSprite(string name) {
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData s in spriteList)
			if (s != null && s.name == name) return s;
		return null;
	}
}
