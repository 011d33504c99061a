/*
 * Keeps two flags for polling: isTrigger for trigger contacts and isCollision for collision
 * contacts with objects on any layer named in the comma-separated layer string. triggerevent picks
 * which flag is updated.
 */
using UnityEngine;

public class TriggerCheck : MonoBehaviour 
{
	public string layer;
	public bool isTrigger;
	public bool isCollision;

	private string[] layers;

	public bool triggerevent = true;

	void Start () 
	{
		// Names are used exactly as split, so a space after a comma becomes part of the next name.
		layers = layer.Split(',');
	}
	
	void OnTriggerStay2D(Collider2D col)
	{
		if(layers.Length == 0)
		{
			return;
		}

		for(int i=0; i<layers.Length; i++)
		{
			if(col.gameObject.layer == LayerMask.NameToLayer(layers[i]) && triggerevent)
			{
				isTrigger = true;
			}
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if(layers.Length == 0)
		{
			return;
		}
		
		for(int i=0; i<layers.Length; i++)
		{
			if(col.gameObject.layer == LayerMask.NameToLayer(layers[i]) && triggerevent)
			{
				// The flag is a single bool, not a count, so any matching collider leaving clears
				// it, even while another still touches.
				isTrigger = false;
			}
		}
	}

	void OnCollisionStay2D(Collision2D col)
	{
		if(layers.Length == 0)
		{
			return;
		}
		
		for(int i=0; i<layers.Length; i++)
		{
			if(col.gameObject.layer == LayerMask.NameToLayer(layers[i]) && !triggerevent)
			{
				isCollision = true;
			}
		}
	}
	
	void OnCollisionExit2D(Collision2D col)
	{
		if(layers.Length == 0)
		{
			return;
		}
		
		for(int i=0; i<layers.Length; i++)
		{
			if(col.gameObject.layer == LayerMask.NameToLayer(layers[i]) && !triggerevent)
			{
				isCollision = false;
			}
		}
	}

}
