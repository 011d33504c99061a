/*
 * Places this object beside the target sprite. From the target's pivot it works out how far the
 * sprite extends on each side, moves to the target's position, then offsets by that extent plus
 * pos toward the chosen side. Start lays it out once, and Update repeats the layout a single time
 * when the target's size first differs from the size seen at Start.
 */
using UnityEngine;

public class UIGroupSetting : MonoBehaviour 
{
	public UISprite target;
	public Vector3 pos;
	public enum Pivot { LEFT,RIGHT, BOTTOM, TOP }
	public Pivot pivot;


	private float targetW;
	private float targetH;
	private bool isSetting;

	// Use this for initialization
	void Start () 
	{
		targetW = target.width;
		targetH = target.height;


		Setting();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!isSetting)
		{
			if(targetW != target.width || targetH != target.height)
			{
				Setting();

				isSetting = true;
			}
		}
	}

	void Setting()
	{
		float targetleft = (target.width * target.transform.localScale.x) * 0.5f;
		float targetbottom = (target.height * target.transform.localScale.y) * 0.5f;
		float targetright = (target.width * target.transform.localScale.x) * 0.5f;
		float targetTop = (target.height * target.transform.localScale.y) * 0.5f;

		// Centred pivots keep half the scaled size on each side, while a Left pivot puts the whole
		// width on the right. Example: width 200 at scale 1 with a Left pivot gives left 0 and
		// right 200, so RIGHT with pos.x 10 adds 210.
		if(target.pivot == UIWidget.Pivot.Left || target.pivot == UIWidget.Pivot.BottomLeft || target.pivot == UIWidget.Pivot.TopLeft)
		{
			targetleft = 0f;
			targetright = target.width * target.transform.localScale.x;
		}
		if(target.pivot == UIWidget.Pivot.Right || target.pivot == UIWidget.Pivot.BottomRight || target.pivot == UIWidget.Pivot.TopRight)
		{
			targetright = 0f;
			targetleft = target.width * target.transform.localScale.x;
		}
		if(target.pivot == UIWidget.Pivot.Bottom || target.pivot == UIWidget.Pivot.BottomLeft || target.pivot == UIWidget.Pivot.BottomRight)
		{
			targetbottom = 0f;
			targetTop = target.height * target.transform.localScale.y;
		}
		if(target.pivot == UIWidget.Pivot.Top || target.pivot == UIWidget.Pivot.TopLeft || target.pivot == UIWidget.Pivot.TopRight)
		{
			targetTop = 0f;
			targetbottom = target.height * target.transform.localScale.y;
		}

		// The world position is copied first and the offset is then added to localPosition, so pos
		// is measured in the parent's local space.
		transform.position = target.transform.position;

		if(pivot == Pivot.LEFT)
			transform.localPosition += new Vector3(pos.x - targetleft, 0f, 0f);
		else if(pivot == Pivot.RIGHT)
			transform.localPosition += new Vector3(pos.x + targetright, 0f, 0f);
		else if(pivot == Pivot.BOTTOM)
			transform.localPosition += new Vector3(0f, pos.y - targetbottom, 0f);
		else if(pivot == Pivot.TOP)
			transform.localPosition += new Vector3(0f, pos.y + targetTop, 0f);
	}


}
