/*
 * Shows one localized element, either a sprite or a label, picked by the language code in
 * Envirement.Instance.languege. Start calls Init once, and Init can be called again to reapply
 * after the code changes. When sprite_text is assigned, the matching language field is used as a
 * sprite name. Otherwise label_text gets the matching field as its text, plus a bitmap font loaded
 * from Resources. A code that matches no branch falls back to the eng field.
 */
using UnityEngine;

public class LanguegeChange : MonoBehaviour
{
	public UISprite sprite_text;
	public UILabel label_text;

	/// <summary>
	/// Picks the _Big variant of each font; it only affects the label path, not the sprite path.
	/// </summary>
	public bool isBig = false;

	/// <summary>
	/// Each language field is read as a sprite name when sprite_text is set, and as literal display
	/// text when only label_text is set.
	/// </summary>
	public string kor;
	public string jap;
	public string chi_trad;
	public string chi_simp;
	public string eng;
	public string fr;
	public string gm;
	public string it;
	public string pt;
	public string sp;
	public string ru;

	/// <summary>
	/// Applied to the sprite after MakePixelPerfect, so it is the sprite's final local scale.
	/// </summary>
	public Vector3 scale = Vector3.one;

	// Use this for initialization
	void Start ()
	{
		Init ();
	}
	
	/// <summary>
	/// Reads the language code fresh on every call and compares it with case-sensitive Equals, so
	/// the code must be non-null and match exactly, for example "chitrad" and not "ChiTrad".
	/// </summary>
	public void Init ()
	{
		// The sprite takes precedence: when both sprite_text and label_text are assigned, the
		// label is left untouched.
		if (this.sprite_text != null) {
			if (Envirement.Instance.languege.Equals ("kor")) {
				this.sprite_text.spriteName = this.kor;
			} else if (Envirement.Instance.languege.Equals ("jap")) {
				this.sprite_text.spriteName = this.jap;
			} else if (Envirement.Instance.languege.Equals ("chitrad")) {
				this.sprite_text.spriteName = this.chi_trad;
			} else if (Envirement.Instance.languege.Equals ("chisimp")) {
				this.sprite_text.spriteName = this.chi_simp;
			} else if (Envirement.Instance.languege.Equals ("frn")) {
				this.sprite_text.spriteName = this.fr;
			} else if (Envirement.Instance.languege.Equals ("ger")) {
				this.sprite_text.spriteName = this.gm;
			} else if (Envirement.Instance.languege.Equals ("ital")) {
				this.sprite_text.spriteName = this.it;
			} else if (Envirement.Instance.languege.Equals ("por")) {
				this.sprite_text.spriteName = this.pt;
			} else if (Envirement.Instance.languege.Equals ("span")) {
				this.sprite_text.spriteName = this.sp;
			} else if (Envirement.Instance.languege.Equals ("rus")) {
				this.sprite_text.spriteName = this.ru;
			} else {
				this.sprite_text.spriteName = this.eng;
			}

			// MakePixelPerfect sizes the sprite to its atlas image; the scale is set afterwards so
			// the configured scale is what remains.
			this.sprite_text.MakePixelPerfect ();
			this.sprite_text.transform.localScale = this.scale;
		} else if (this.label_text != null) {
			// Korean uses the Kor fonts, both Chinese codes share the Chi fonts, and every other
			// code, including the fallback, uses the Act fonts.
			if (Envirement.Instance.languege.Equals ("kor")) {
				if (isBig) {
					// Resources.Load returns null for a missing path, and the as-cast also yields
					// null for an asset that is not a UIFont; that null is then assigned as the
					// font.
					this.label_text.bitmapFont = Resources.Load ("Fonts/Kor_Font_Big", typeof(UIFont)) as UIFont;
				} else {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Kor_Font", typeof(UIFont)) as UIFont;
				}
				this.label_text.text = this.kor;
			} else if (Envirement.Instance.languege.Equals ("jap")) {
				if (isBig) {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font_Big", typeof(UIFont)) as UIFont;
				} else {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font", typeof(UIFont)) as UIFont;
				}
				this.label_text.text = this.jap;
			} else if (Envirement.Instance.languege.Equals ("chitrad")) {
				if (isBig) {
					// For Chinese, the big size loads a bold font and the normal size a medium
					// one, unlike the plain and _Big pairs used by the other languages.
					this.label_text.bitmapFont = Resources.Load ("Fonts/Chi_Bold_Font_Big", typeof(UIFont)) as UIFont;
				} else {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont;
				}
				this.label_text.text = this.chi_trad;
			} else if (Envirement.Instance.languege.Equals ("chisimp")) {
				if (isBig) {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Chi_Bold_Font_Big", typeof(UIFont)) as UIFont;
				} else {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont;
				}
				this.label_text.text = this.chi_simp;
			} else if (Envirement.Instance.languege.Equals ("frn")) {
				if (isBig) {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font_Big", typeof(UIFont)) as UIFont;
				} else {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font", typeof(UIFont)) as UIFont;
				}
				this.label_text.text = this.fr;
			} else if (Envirement.Instance.languege.Equals ("ger")) {
				if (isBig) {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font_Big", typeof(UIFont)) as UIFont;
				} else {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font", typeof(UIFont)) as UIFont;
				}
				this.label_text.text = this.gm;
			} else if (Envirement.Instance.languege.Equals ("ital")) {
				if (isBig) {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font_Big", typeof(UIFont)) as UIFont;
				} else {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font", typeof(UIFont)) as UIFont;
				}
				this.label_text.text = this.it;
			} else if (Envirement.Instance.languege.Equals ("por")) {
				if (isBig) {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font_Big", typeof(UIFont)) as UIFont;
				} else {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font", typeof(UIFont)) as UIFont;
				}
				this.label_text.text = this.pt;
			} else if (Envirement.Instance.languege.Equals ("span")) {
				if (isBig) {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font_Big", typeof(UIFont)) as UIFont;
				} else {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font", typeof(UIFont)) as UIFont;
				}
				this.label_text.text = this.sp;
			} else if (Envirement.Instance.languege.Equals ("rus")) {
				if (isBig) {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font_Big", typeof(UIFont)) as UIFont;
				} else {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font", typeof(UIFont)) as UIFont;
				}
				this.label_text.text = this.ru;
			} else {
				if (isBig) {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font_Big", typeof(UIFont)) as UIFont;
				} else {
					this.label_text.bitmapFont = Resources.Load ("Fonts/Act_Font", typeof(UIFont)) as UIFont;
				}
				this.label_text.text = this.eng;
			}
		}
	}
}
