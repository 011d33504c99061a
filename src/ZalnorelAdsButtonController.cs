/*
 * On start, this lets every button pick a distinct entry, then fills three list_balloon slots with
 * distinct buttons. A slot's button is shown only after 30 minutes have passed since the time
 * saved under that slot's key, and SetTime saves that time when a button is clicked.
 */
using System;
using UnityEngine;

public class ZalnorelAdsButtonController : MonoBehaviour 
{
	[SerializeField] private ZalnorelAdsButton[] list_ads;
	[SerializeField] private ZalnorelAdsButton[] list_balloon = new ZalnorelAdsButton[3];

	public void SetTime(int _idx)
	{
		// Falls back to slot 0 when no slot holds _idx.
		int indx = 0;
		for(int i=0;i<list_balloon.Length;i++)
		{
			if(list_balloon[i].GetIndex() == _idx)
			{
				indx = i;
			}
		}
		
		// Zero-padded fields joined by '/', which Start splits back apart.
		PlayerPrefs.SetString(string.Format("XLABTIMER{0}", indx), string.Format("{0:0000}/{1:00}/{2:00}/{3:00}/{4:00}/{5:00}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second));
	}
	
	void Start () 
	{
		ZalnorelAdsButton.InitIndex();
		
		for(int i=0;i<list_ads.Length;i++)
		{
			list_ads[i].Init();
		}
		
		for(int i=0;i<3;i++)
		{
			// With no saved time, the fallback date makes the slot count as expired.
			string strTime = PlayerPrefs.GetString(string.Format("XLABTIMER{0}", i), "2017/01/01/01/01/01");
			
			string[] temp = strTime.Split('/');
			
			int y = Convert.ToInt32(temp[0]);
			int M = Convert.ToInt32(temp[1]);
			int d = Convert.ToInt32(temp[2]);
			int h = Convert.ToInt32(temp[3]);
			int m = Convert.ToInt32(temp[4]);
			int s = Convert.ToInt32(temp[5]);
			
			DateTime saveTime = new DateTime(y, M, d, h, m, s);
			
			TimeSpan diff = DateTime.Now - saveTime;
			
				bool check = true;
				
				while(check)
				{
					check = false;
					int indx = UnityEngine.Random.Range(0, list_ads.Length);
				
					for(int k=0;k<i+1;k++)
					{
						if(list_balloon[k] != null)
						{
							if(list_balloon[k].GetIndex() == list_ads[indx].GetIndex())
							{
								check = true;
								break;
							}
						}
					}
					
					if(!check)
					{
						list_balloon[i] = list_ads[indx];
					}
				}
			
			Debug.Log(diff.TotalSeconds);
			
			// 1800 seconds; for example, a click saved 40 minutes ago gives 2400, so the button
			// shows.
			if(diff.TotalSeconds > (60 * 30))
			{
				list_balloon[i].gameObject.SetActive(true);
			}
		}
	}
}
