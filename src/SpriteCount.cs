/*
 * Lays out one sprite per character of count in a row, loading each image from numberPath plus the
 * character. The row is anchored at its left, its right or its centre. Init first destroys the
 * sprites it made before, so it can be called again after count changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteCount : MonoBehaviour 
{
	public enum PivotState
	{
		CENTER,
		LEFT,
		RIGHT
	}

	public PivotState pivot = PivotState.LEFT;

	public GameObject spriteobj;
	public string numberPath;

	public string count;

	public float padding;

	public List<GameObject> countObjects;

	float width;

	// Use this for initialization
	void Start () 
	{
		Init ();
	}

	public void Init()
	{
		for(int i=0; i< countObjects.Count; i++)
		{
			Destroy(countObjects[i]);
		}
		countObjects.Clear();

		float scaledPadding = padding * 0.01f;

		char[] arr = count.ToCharArray();

		for(int i=0; i<arr.Length; i++)
		{
			int from = i;
			bool isZero = false;
			if(i == 0)
				isZero = true;

			if(pivot == PivotState.RIGHT)
			{
				// For RIGHT, the characters are walked from the last one and placed at negative x,
				// so the string still reads left to right.
				from = arr.Length - 1 - i;
			}

			GameObject temp = Instantiate(spriteobj) as GameObject;
			temp.transform.parent = transform;
			temp.transform.localScale = Vector3.one;
			temp.SetActive(true);

			SpriteRenderer sprite = temp.GetComponent<SpriteRenderer> ();

			// Characters other than '+' and digits keep the clone's default name, which then
			// becomes part of the load path.
			if(arr[from].Equals('+'))
			{
				temp.name = "+";
			}
			else if(arr[from].Equals('0'))
			{				
				temp.name = "0";
			}
			else if(arr[from].Equals('1'))
			{				
				temp.name = "1";
			}
			else if(arr[from].Equals('2'))
			{				
				temp.name = "2";
			}
			else if(arr[from].Equals('3'))
			{				
				temp.name = "3";
			}
			else if(arr[from].Equals('4'))
			{				
				temp.name = "4";
			}
			else if(arr[from].Equals('5'))
			{				
				temp.name = "5";
			}
			else if(arr[from].Equals('6'))
			{				
				temp.name = "6";
			}
			else if(arr[from].Equals('7'))
			{				
				temp.name = "7";
			}
			else if(arr[from].Equals('8'))
			{				
				temp.name = "8";
			}
			else if(arr[from].Equals('9'))
			{				
				temp.name = "9";
			}

			sprite.sprite = Resources.Load(numberPath + temp.name, typeof(Sprite)) as Sprite;

			if(isZero)
			{
				// Only the first character resets width, to half its own scaled sprite width, so
				// that sprite's outer edge sits at the anchor.
				width = sprite.sprite.rect.width * 0.01f * 0.5f;
			}

			if(pivot == PivotState.RIGHT)
				temp.transform.localPosition = new Vector3(-width, 0f, 0f);
			else
				temp.transform.localPosition = new Vector3(width, 0f, 0f);
			
			countObjects.Add(temp);

			// Example: two 50 px sprites with padding 10 scale to 0.5 each plus 0.1 padding,
			// giving positions 0.25 and 0.85 and a final width of 1.45.
			width += sprite.sprite.rect.width * 0.01f + scaledPadding;
		}

		if(pivot == PivotState.CENTER)
		{
			for(int i=0; i<countObjects.Count; i++)
			{
				// Shifting every sprite by half the total width centres the row; in the example
				// above, both move left by 0.725.
				countObjects[i].transform.localPosition -= new Vector3(width * 0.5f, 0f, 0f);
			}
		}
	}
}
