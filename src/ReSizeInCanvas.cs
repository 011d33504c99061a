/*
 * At Start, scales this object's local position and/or its UISprite size by the ratio of the
 * tagged Canvas sprite to 1280 by 800, then disables itself.
 */
using UnityEngine;

public class ReSizeInCanvas : MonoBehaviour 
{
	public bool position;
	public bool scale;

	void Start()
	{
		UISprite canvas = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UISprite>();
		// Example: a 1920 by 1200 canvas gives 1.5 on both axes, so position (100, 50) becomes
		// (150, 75).
		float sw = canvas.width / 1280f;
		float sh = canvas.height / 800f;

		if(position)
		{
			Vector3 pos = transform.localPosition;
			pos.x *= sw;
			pos.y *= sh;
			transform.localPosition = pos;
		}

		if(scale)
		{
			UISprite sp = this.GetComponent<UISprite>();

			if(sp == null)
				return;

			sp.width = (int)(sp.width * sw);
			sp.height = (int)(sp.height * sh);
		}

		this.enabled = false;
	}

}
