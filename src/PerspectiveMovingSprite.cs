/*
 * Moves this object inside the minPos–maxPos box in proportion to where parents sits inside the
 * pminPos–pmaxPos box, easing toward that point every frame.
 */
using UnityEngine;

public class PerspectiveMovingSprite : MonoBehaviour
{
	public Transform parents;

	public Vector3 pminPos;
	public Vector3 pmaxPos;

	public Vector3 minPos;
	public Vector3 maxPos;

	public bool horizon;
	public bool reverce = true;
	public bool vertical = true;

	private float cal = 1f;

	void Start()
	{
		UISprite scale =  GameObject.FindGameObjectWithTag("Canvas").GetComponent<UISprite>();
	
		pminPos.x *= cal;
		pmaxPos.x *= cal;

		minPos.x *=cal;
		maxPos.x *= cal;
	}

	void Update()
	{

		// An axis whose flag is off keeps ratio 1, so it rests at maxPos, or at minPos when
		// reverce is false; z always follows this rule.
		Vector3 atio = Vector3.one;

		if(vertical)
		{
			Vector3 target = parents.transform.localPosition;
			// Example: pminPos.x 0, pmaxPos.x 100 and parent x 25 give 0.25; with minPos.x -10 and
			// maxPos.x 10 the target x is -5. pmaxPos.x must differ from pminPos.x.
			atio.x = (Mathf.Clamp(target.x, pminPos.x, pmaxPos.x) - pminPos.x) / (pmaxPos.x - pminPos.x);
		}

		if(horizon)
		{
			float target = parents.transform.localPosition.y;
			atio.y = (Mathf.Clamp(target, pminPos.y, pmaxPos.y) - pminPos.y) / (pmaxPos.y - pminPos.y);
		}

		if(!reverce)
		{
			atio = Vector3.one - atio;
		}

		Vector3 lmt = maxPos - minPos;
		transform.localPosition = Vector3.Lerp(transform.localPosition, minPos + new Vector3(lmt.x * atio.x, lmt.y * atio.y, lmt.z * atio.z), Time.deltaTime * 20f);
	}

	public void SetParentsMinMax(Vector3 min, Vector3 max)
	{
		pminPos = min;
		pmaxPos = max;

		pminPos.x *= cal;
		pmaxPos.x *= cal;
	}
}
