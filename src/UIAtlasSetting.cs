/*
 * In Awake, gives this object's UISprite the atlas loaded from Resources at Atlas/atlas_name, only
 * if the sprite has no atlas yet.
 */
using UnityEngine;

public class UIAtlasSetting : MonoBehaviour 
{
	private UISprite sprite;	

	public string atlas_name;

	void Awake()
	{
		sprite = GetComponent<UISprite>();

		if(sprite != null)
		{
			if(sprite.atlas == null)
				sprite.atlas = Resources.Load(string.Format("Atlas/{0}",atlas_name), typeof(UIAtlas)) as UIAtlas;
		}
	}
}
