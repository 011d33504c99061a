/*
 * Drives three display slots that alternate between noise overlays and pictures. Start runs
 * TypeIdle, which hides every sprite, shows again the sprites last placed in displayObject, and
 * shows and fades in all noise objects. Update counts time; once maxTime passes (5 seconds at
 * first, then a random value from 10 to 25), it stops all coroutines and starts Type1 or Type2.
 * Those two loop until they are stopped. displayObject remembers the sprite each slot shows, so
 * the next step can hide it.
 */
using UnityEngine;
using System.Collections;

public class DisplayViewEvent : MonoBehaviour {

	enum DisplayType
	{
		TYPE_IDLE,
		TYPE1,
		TYPE2
	}
	
	DisplayType _type;
	
	[SerializeField]
	private GameObject[] sprites_display1;

	[SerializeField]
	private GameObject[] sprites_display2;

	[SerializeField]
	private GameObject[] sprites_display3;

	[SerializeField]
	private GameObject[] noise_list1;

	[SerializeField]
	private GameObject[] noise_list2;

	private float timer;
	private float maxTime;

	/// <summary>
	/// Slot i holds an element of the i-th sprites_display array; an entry stays null until a
	/// pattern first fills it.
	/// </summary>
	private GameObject[] displayObject = new GameObject[3];

	void Start () {
		_type = DisplayType.TYPE_IDLE;
		StartCoroutine ("TypeIdle");
		maxTime = 5.0f;
	}
	
	void Update () {
		timer += Time.deltaTime;

		if (timer > maxTime) {
			timer = 0;
			maxTime = Random.Range(10.0f, 25.0f);
			// Range(0, 100) returns 0 to 99, so after % 2 each pattern is picked with equal
			// chance.
			int v = Random.Range(0,100);
			v %= 2;
			if (v == 0) {
				// Stopping first leaves a single pattern coroutine changing the slots.
				StopAllCoroutines();
				StartCoroutine ("Type1");
			} else if (v == 1) {
				StopAllCoroutines();
				StartCoroutine ("Type2");
			}
		}
	}

	IEnumerator TypeIdle() {
		for (int i = 0; i < sprites_display1.Length; i++) {
			sprites_display1[i].SetActive(false);		
		}

		for (int i = 0; i < sprites_display2.Length; i++) {
			sprites_display2[i].SetActive(false);		
		}

		for (int i = 0; i < sprites_display3.Length; i++) {
			sprites_display3[i].SetActive(false);		
		}

		for (int i = 0; i < displayObject.Length; i++) {
			if(displayObject[i] != null)
				displayObject[i].SetActive(true);
		}
		for (int i = 0; i < noise_list1.Length; i++) {
			noise_list1[i].SetActive(true);
			noise_list1[i].GetComponent<TweenAlpha>().PlayForward();
		}

		for (int i = 0; i < noise_list2.Length; i++) {
			noise_list2[i].SetActive(true);
			noise_list2[i].GetComponent<TweenAlpha>().PlayForward();
		}
		yield break;
	}

	/// <summary>
	/// Reveals slots 0, 1 and 2 in turn, 0.2 seconds apart, hiding each slot's noise. It holds for
	/// 5 seconds, then moves all three slots to the next of four pictures. Each sprite array needs
	/// four entries and noise_list1 needs three.
	/// </summary>
	IEnumerator Type1() {
		int idx = 0;
		bool b = true;
		while (b) {
			if (displayObject [0] != null) {
				displayObject [0].SetActive (false);
			}
			noise_list1 [0].SetActive (false);
			displayObject [0] = sprites_display1 [idx];
			displayObject [0].SetActive (true);
			
			yield return new WaitForSeconds (0.2f);
			
			if (displayObject [1] != null) {
				displayObject [1].SetActive (false);
			}
			noise_list1 [1].SetActive (false);
			displayObject [1] = sprites_display2 [idx];
			displayObject [1].SetActive (true);
			
			yield return new WaitForSeconds (0.2f);
			
			if (displayObject [2] != null) {
				displayObject [2].SetActive (false);
			}
			noise_list1 [2].SetActive (false);
			displayObject [2] = sprites_display3 [idx];
			displayObject [2].SetActive (true);
			
			yield return new WaitForSeconds (5.0f);

			idx++;
			idx %= 4;
		}
	}
	
	/// <summary>
	/// Every 2 seconds one slot, cycling 0, 1, 2, shows its noise while the other two show
	/// pictures. idx advances once per slot. Pass 1 shows noise, sprites_display2[1] and
	/// sprites_display3[2]; pass 2 shows sprites_display1[3], noise and sprites_display3[1].
	/// </summary>
	IEnumerator Type2() {
		int idx = 0;
		int noiseIdx = 0;
		bool b = true;
		while (b) {
			if (displayObject [0] != null) {
				displayObject [0].SetActive (false);
			}
			if (noiseIdx == 0) {
				noise_list1 [0].SetActive (true);
			} else {
				noise_list1 [0].SetActive (false);
				displayObject [0] = sprites_display1 [idx];
				displayObject [0].SetActive (true);
			}
			idx++;
			idx %= 4;

			if (displayObject [1] != null) {
				displayObject [1].SetActive (false);
			}
			if (noiseIdx == 1) {
				noise_list1 [1].SetActive (true);
			} else {
				noise_list1 [1].SetActive (false);
				displayObject [1] = sprites_display2 [idx];
				displayObject [1].SetActive (true);
			}
			idx++;
			idx %= 4;

			if (displayObject [2] != null) {
				displayObject [2].SetActive (false);
			}
			if (noiseIdx == 2) {
				noise_list1 [2].SetActive (true);
			} else {
				noise_list1 [2].SetActive (false);
				displayObject [2] = sprites_display3 [idx];
				displayObject [2].SetActive (true);
			}
			idx++;
			idx %= 4;

			yield return new WaitForSeconds (2.0f);
			noiseIdx++;
			noiseIdx %= 3;
		}
	}
}
