/*
 * Draws a number string as a row of atlas sprites: one child UISprite per character, plus a
 * separator every three digits when isdot is set. Sprite names are the chosen numberName prefix
 * plus a suffix for each character. Init reuses the children already in nsprites by index, creates
 * missing ones and destroys extras, then positions them by pivot using the summed width. Update
 * reruns Init whenever number differs from the last string drawn, and SetNumber reruns it at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGUISpriteNumber : MonoBehaviour
{
	public enum Pivot
	{
		CENTER = 0,
		LEFT = 1,
		RIGHT = 2
	}
	
	public UIAtlas atlas;
	public string[] numberName;
	public int numberNameIndex;
	public string number;
	public int padding;
	public int depth;
	public Pivot pivot = Pivot.RIGHT;
	/// <summary>
	/// Total row width, summed during Init from each sprite's width less padding, so a positive
	/// padding pulls the glyphs closer together.
	/// </summary>
	private float width;
	public bool isdot = true;
	public List<UISprite > nsprites = new List<UISprite > ();
	private string prevNumber = string.Empty;
	
	// Use this for initialization
	void Start ()
	{
		this.Init ();
	}

	void Update ()
	{
		if (!this.prevNumber.Equals (this.number)) {
			this.Init ();
		}
	}

	public void SetNumber (string num)
	{
		this.number = num;
		this.Init ();
	}
	
	public void Init ()
	{
		// Nothing to draw: all children are destroyed and prevNumber is not updated, so Update
		// calls Init again every frame while number differs from it. number must be non-null.
		if (this.atlas == null || this.numberName.Length == 0 || this.numberName.Length <= this.numberNameIndex || this.number.Length == 0) {
			for (int i = 0; i < this.nsprites.Count; i++) {
				GameObject.Destroy (this.nsprites [i].gameObject);
			}
			this.nsprites.Clear ();
			return;
		}
		
		char[] nums = this.number.ToCharArray ();
		// A separator goes before each index i where i % 3 equals the length % 3, and the length
		// includes any prefix. Example: "1234567" has dotIdx 1, which puts separators before
		// indices 1 and 4 to give "1,234,567"; "+1234" has dotIdx 2, which gives "+1,234".
		int dotIdx = nums.Length % 3;
		int startIdx = 0;
		this.width = 0;
		// A leading '+' or 'x' becomes its own sprite in slot 0, and the digits start at index 1,
		// so their slots still line up with i + count.
		if (nums [0].Equals ('+') || nums [0].Equals ('x')) {
			startIdx = 1;
			GameObject obj = null;
			UISprite sprite = null;
			if (this.nsprites.Count > 0) {
				obj = this.nsprites [0].gameObject;
				sprite = this.nsprites [0];
			} else {
				obj = new GameObject ();
				sprite = obj.AddComponent<UISprite> ();
				obj.layer = this.gameObject.layer;
				obj.transform.parent = this.transform;
				obj.transform.localScale = Vector3.one;
				this.nsprites.Add (sprite);
			}
			
			if (nums [0].Equals ('+')) {
				obj.name = "+";
				sprite.atlas = this.atlas;
				sprite.spriteName = string.Format ("{0}_plus", this.numberName [this.numberNameIndex]);
				sprite.MakePixelPerfect ();
				sprite.depth = depth;
				sprite.pivot = UIWidget.Pivot.Left;
				
			} else if (nums [0].Equals ('x')) {
				obj.name = "x";
				sprite.atlas = this.atlas;
				sprite.spriteName = string.Format ("{0}_x", this.numberName [this.numberNameIndex]);
				sprite.MakePixelPerfect ();
				sprite.depth = depth;
				sprite.pivot = UIWidget.Pivot.Left;
			}
			this.width += sprite.width - this.padding;
		}
		
				
		int count = 0;
		for (int i = startIdx; i < nums.Length; i++) {	
			// i + count is the slot for the next sprite, where count is the number of separators
			// already placed, so digit i lands at nsprites[i + count] right after its separator.
			if (this.isdot && i != startIdx && i % 3 == dotIdx) {
				GameObject seprateObj = null;
				UISprite seprateSprite = null;
				if (this.nsprites.Count > i + count) {
					seprateObj = this.nsprites [i + count].gameObject;
					seprateSprite = this.nsprites [i + count];
				} else {
					seprateObj = new GameObject ();
					seprateSprite = seprateObj.AddComponent<UISprite> ();
					seprateObj.transform.parent = this.transform;
					seprateObj.transform.localScale = Vector3.one;
					seprateObj.layer = this.gameObject.layer;
					this.nsprites.Add (seprateSprite);
				}
				seprateObj.name = ",";
				seprateSprite.atlas = this.atlas;
				seprateSprite.spriteName = string.Format ("{0}_dot", this.numberName [this.numberNameIndex]);
				seprateSprite.MakePixelPerfect ();
				seprateSprite.depth = depth;
				seprateSprite.pivot = UIWidget.Pivot.Left;
				if (i == 0) {
					this.width += seprateSprite.width;
				} else {
					this.width += seprateSprite.width - this.padding;
				}
				
				count++;
			}
			char c = nums [i];
			
			GameObject obj = null;
			UISprite sprite = null;
			if (this.nsprites.Count > i + count) {
				obj = this.nsprites [i + count].gameObject;
				sprite = this.nsprites [i + count];
			} else {
				obj = new GameObject ();
				sprite = obj.AddComponent<UISprite> ();
				
				obj.name = c.ToString ();
				
				obj.transform.parent = this.transform;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = Vector3.zero;
				this.nsprites.Add (sprite);
			}
			
			obj.name = nums [i].ToString ();
			sprite.atlas = this.atlas;
			// '/' maps to _slash, '.' to _comma and ':' to _dot; any other character, such as '7',
			// maps to prefix_7, which must exist in the atlas.
			if (c.Equals ('/')) {
				sprite.spriteName = string.Format ("{0}_slash", this.numberName [this.numberNameIndex]);
			} else if (c.Equals ('.')) {
				sprite.spriteName = string.Format ("{0}_comma", this.numberName [this.numberNameIndex]);
			} else if (c.Equals (':')) {
				sprite.spriteName = string.Format ("{0}_dot", this.numberName [this.numberNameIndex]);	
			} else
				sprite.spriteName = string.Format ("{0}_{1}", this.numberName [this.numberNameIndex], c.ToString ());
			sprite.MakePixelPerfect ();
			sprite.depth = depth;
			sprite.pivot = UIWidget.Pivot.Left;
			obj.layer = this.gameObject.layer;
			if (i == 0) {
				this.width += sprite.width;
			} else {
				this.width += sprite.width - this.padding;
			}
			
		}
		
		// nums.Length + count sprites are in use (prefix and digits plus separators); any older
		// sprites beyond that are destroyed from the end.
		for (int i = this.nsprites.Count - 1; i >= nums.Length + count; i--) {
			GameObject.Destroy (this.nsprites [i].gameObject);
			this.nsprites.RemoveAt (i);
		}
		
		// Sprites have a left pivot and sit at a pivot offset plus the running x. Example with
		// RIGHT, two 20-wide sprites and padding 2: width is 38, the positions are -38 and -20,
		// and the row ends at 0.
		float x = 0;
		for (int i = 0; i < this.nsprites.Count; i++) {
			float wid = 0f;
			if (this.pivot == Pivot.CENTER) {
				wid = -width * 0.5f;
				this.nsprites [i].transform.localPosition = new Vector3 (wid + x, 0, 0);
			} else if (this.pivot == Pivot.LEFT) {
				wid = 0;
				this.nsprites [i].transform.localPosition = new Vector3 (wid + x, 0, 0);		
			} else if (this.pivot == Pivot.RIGHT) {
				wid = -width;
				this.nsprites [i].transform.localPosition = new Vector3 (wid + x, 0, 0);	
			}
			
			if (this.nsprites [i].name.Equals ("g")) {
				this.nsprites [i].transform.localPosition = new Vector3 (this.nsprites [i].transform.localPosition.x, -10, 0);
			}
			
			x += this.nsprites [i].width - this.padding;
		}
		
		// Recording the drawn string stops Update from rebuilding until number changes.
		this.prevNumber = this.number;
	}
}
