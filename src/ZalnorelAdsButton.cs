/*
 * Each instance shows one promo button. Init picks a random entry of address that is neither
 * passIndex nor an entry already taken by another button in the shared static indexes list, and
 * uses the sprite name at the same index. A click opens that entry's store page, adds one gem and
 * has the controller record the time.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZalnorelAdsButton : MonoBehaviour 
{
	string[] address = {
		"com.Zalnorel.FloatyBalloon",
		"com.zalnorel.sudokualpha",
		"com.zalnorel.paintingzoo10by10",
		"com.Zalnorel.Wowpop",
		"com.zalnorel.flyhigh",
		"com.zalnorel.balloonpop",
		"com.Zalnorel.ColoringBookRenew"
	};

	[SerializeField] private ZalnorelAdsButtonController _controller;
	[SerializeField] private UISprite sprite_icon;
	[SerializeField] private UIButton button;
	[SerializeField] private int passIndex;
	[SerializeField] private string[] spriteNames;
	
	private int index;
	public static List<int> indexes = new List<int>();

	/// <summary>
	/// Must run before a round of Init calls; otherwise buttons keep avoiding indexes picked
	/// earlier.
	/// </summary>
	public static void InitIndex()
	{
		indexes.Clear();
	}
	

	public void Init()
	{
		bool flag = false;

		while(!flag)
		{
			// Random.Range excludes 9999, and the modulo folds the result onto 0 to 6 for the
			// seven addresses; for example, 25 % 7 gives 4.
			index = Random.Range(0, 9999) % address.Length;

			flag = true;
			
			if(index == passIndex)
			{
				flag = false;
			}
			
            for (int i = 0; i < indexes.Count; i++)
            {
                if (index == indexes[i])
                {
                    flag = false;
                    break;
                }
            }
		}

		indexes.Add(index);
		sprite_icon.spriteName = spriteNames[index];
		
		if(button != null)
		{
			button.normalSprite = spriteNames[index];
		}
		
		// Starts hidden, because the controller decides which buttons to show.
		gameObject.SetActive(false);
	}
	
	public void ClickEvent()
	{
		Application.OpenURL(string.Format(
			"market://details?id={0}", address[index]));
		
		Debug.Log(string.Format(
			"market://details?id={0}", address[index]));

		GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().AddGem(1);
		_controller.SetTime(index);
		gameObject.SetActive(false);
	}
	
	public int GetIndex()
	{
		return index;
	}
}
