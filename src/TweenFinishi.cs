/*
 * Exposes DestroyObject, which removes this component's GameObject from the scene.
 */
using UnityEngine;

public class TweenFinishi : MonoBehaviour {

	public void DestroyObject()
	{
		Destroy(gameObject);
	}
}
