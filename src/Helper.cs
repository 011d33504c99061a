/*
 * Decides once at start, by the parity of the sum of three random numbers, whether this helper is
 * active. When it is active and the game is started and unpaused, the first frame in which any
 * listed TriggerCheck reports isTrigger makes the HUD create a helper. That same frame activates
 * and releases every listed HelpItem. isCreateItem then stops this from happening again.
 */
using UnityEngine;
using System.Collections.Generic;

public class Helper : MonoBehaviour {
	private GameController core;

	[SerializeField]
	private List<TriggerCheck> triggers = new List<TriggerCheck>();

	[SerializeField]
	private List<HelpItem> helpItems = new List<HelpItem>();

	[SerializeField]
	private bool isHelper = true;
	private bool isCreateItem;

	// Use this for initialization
	void Start () {
		core = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		if ((Random.Range(0, 1000) + Random.Range(0, 1000) + Random.Range(0, 1000)) % 2 == 0) {
			isHelper = false;
		} else {
			isHelper = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!isHelper) {
			return;
		}

		// The break leaves the loop after the first reporting trigger, so items are released only
		// once per frame even if several triggers report.
		if (!isCreateItem && !core.isPause && core.isStart) {
			for (int i = 0; i < triggers.Count; i++) {
				if (triggers[i].isTrigger) {
					isCreateItem = true;
					core.hud.CreateHelper();
					for (int j = 0; j < helpItems.Count; j++) {
						helpItems[j].gameObject.SetActive(true);
						helpItems[j].StartHelp();
					}
					break;
				}
			}
		}
	}
}
