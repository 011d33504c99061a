/*
 * Builds the item bar from the player's saved slot list and runs a shared cooldown. After any item
 * is removed, each remaining item receives the elapsed time every frame for 10 seconds and then
 * gets EndDelay. SetPause freezes that countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemSlotController : MonoBehaviour {
	[SerializeField] private GameObject[] itemList;
	[SerializeField] private UITable table;
	public List<GameObject> items = new List<GameObject>();
	bool isdelay,isPause;
	/// <summary>
	/// delaytime is the cooldown length in seconds; timer counts up from 0 after each removal.
	/// </summary>
	float delaytime = 10,timer;

	void Update() {
		if(isPause) return;
		if(isdelay) {
			timer += Time.deltaTime;
			if(timer < delaytime) {
				for(int i = 0; i < items.Count; i++) {
					if(items[i] != null) {
						items[i].GetComponent<GameItem>().SetTimer(timer);
					}
				}
			}
			else {
				for(int i = 0; i < items.Count; i++) {
					if(items[i] != null) {
						items[i].GetComponent<GameItem>().EndDelay();
					}
				}
				isdelay = false;
			}
		}
	}

	public void Init() {
		Envirement env = Envirement.Instance;
		// A slot value of -1 means empty, and values past the end of itemList are skipped.
		// slotIndex starts as the saved slot position i.
		for(int i = 0; i < env.playerInfo.itemslot.Length; i ++) {
			if(env.playerInfo.itemslot[i] != - 1) {
				if(env.playerInfo.itemslot[i] < itemList.Length) {
					GameObject item = Instantiate(itemList[env.playerInfo.itemslot[i]]) as GameObject;
					item.transform.parent = table.transform;
					item.transform.localScale = Vector3.one;
					item.SetActive(true);
					GameItem gi = item.GetComponent<GameItem>();
					gi.Init();
					gi.slotIndex = i;

					if(item != null) {
						items.Add(item);
					}
				}
			}
		}
		table.enabled = true;
		table.Reposition();
	}

	/// <summary>
	/// Restarts the cooldown from 0 even if one is already running. slotIndex is renumbered to list
	/// order, so removing the first of three items leaves the others at 0 and 1.
	/// </summary>
	public void DeleteItem(GameObject obj) {
		items.Remove(obj);
		for(int i = 0; i < items.Count; i++) {
			items[i].GetComponent<GameItem>().slotIndex = i;
		}
		isdelay = true;
		timer = 0;
		StartCoroutine("TableReposition");
	}

	/// <summary>
	/// Waits for the end of the frame before laying the table out again.
	/// </summary>
	IEnumerator TableReposition() {
		yield return new WaitForEndOfFrame();
		this.table.enabled = true;
		this.table.Reposition();
	}

	public void SetPause(bool b) {
		this.isPause = b;
	}
}
