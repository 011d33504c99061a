/*
 * Plays a clip through the object tagged SFX on each 2D collision. With isOnceSound set, a hit
 * from an object with the same name as the previous one stays silent.
 */
using UnityEngine;

public class ColliderSound : MonoBehaviour {

	[SerializeField]
	private bool isOnceSound;
	[SerializeField]
	private AudioClip clip;

	private string objName = string.Empty;

	void OnCollisionEnter2D(Collision2D col) {
		if (isOnceSound) {
			if (objName.Equals(col.gameObject.name)) {
				return;
			}
		}
		objName = col.gameObject.name;
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(clip, true, 0f);
	}
}
