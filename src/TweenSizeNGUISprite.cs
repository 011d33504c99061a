/*
 * Each frame moves the timer t between 0 and time, bouncing between the two ends when looping or
 * halting at time otherwise, then sizes the sprite from the curve.
 */
using UnityEngine;

public class TweenSizeNGUISprite : MonoBehaviour {
	public Vector2 minSize;
	public Vector2 maxSize;
	public float time = 1;
	public AnimationCurve curve;
	public bool loof = true;
	
	private bool reverce;
	[SerializeField]private float t;
	private UISprite sprite;
	
	void Start ()
	{
		sprite = GetComponent<UISprite>();
	}
	
	void Update ()
	{
		if(loof)
		{
			if(!reverce) 
			{
				if(t < time)
				{
					t = Mathf.Clamp(t += Time.deltaTime, 0, time);
				}			
				else
				{
					reverce = true;
				}				
			}
			else
			{
				if(t > 0)
				{
					t = Mathf.Clamp(t -= Time.deltaTime, 0, time);
				}
				else
				{
					reverce = false;
				}
			}
		}
		else
		{
			if(t < time)
			{
				t = Mathf.Clamp(t += Time.deltaTime, 0, time);
			}	
		}

		// The curve is sampled at t in seconds rather than at a 0–1 fraction, Mathf.Lerp clamps
		// its output to the min–max range, and the cast to int truncates.
		sprite.width = (int)Mathf.Lerp(minSize.x,	maxSize.x, curve.Evaluate(t));
		sprite.height =	(int)Mathf.Lerp(minSize.y, maxSize.y, curve.Evaluate(t));
	}
}
