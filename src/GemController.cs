using UnityEngine;

// Gem wallet of the scene. Sits on the object tagged "HUDController".
public class GemController : MonoBehaviour {

	// parent the gem store popup is opened under
	public GameObject gemstore_parent;

	private int gem;

	public void Init() {
		gem = Envirement.Instance.playerInfo.gem;
	}

	// add (or, with a negative amount, spend) gems and save them
	public void AddGem(int n) {
		gem = Mathf.Max(0, Envirement.Instance.playerInfo.gem + n);
		Envirement.Instance.playerInfo.gem = gem;
	}
}
