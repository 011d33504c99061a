/*
 * Gathers the HalloAirItem components in this object's active children on Awake.
 */
using UnityEngine;

public class HalloAirTile : MonoBehaviour
{
	public HalloAirItem[] airs;

	private void Awake()
	{
	    airs = gameObject.GetComponentsInChildren<HalloAirItem>();
	}
}
