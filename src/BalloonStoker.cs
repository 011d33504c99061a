/*
 * Moves this object's local position a fifth of its offset from the balloon, measured from the
 * centre of the min/max box and clamped to that box.
 */
using UnityEngine;

public class BalloonStoker : MonoBehaviour {

	private GameObject target;

	public Vector3 min;
	public Vector3 max;
	public Vector3 tvec;

	public bool isReverce;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Until an object tagged balloon exists, each frame only searches for it and does not
		// move.
		if (target == null) {
			target = GameObject.FindGameObjectWithTag("balloon");
			return;
		}

		if (!isReverce) {
			// Example: with min.x -1, max.x 1 and the balloon 10 units to the right, 10*0.2 + 0 =
			// 2 clamps to 1. isReverce mirrors the offset.
			tvec.x = Mathf.Clamp((target.transform.position.x - transform.position.x) * 0.2f + (min.x + max.x) * 0.5f, min.x, max.x);
		} else {
			tvec.x = Mathf.Clamp((transform.position.x - target.transform.position.x) * 0.2f + (min.x + max.x) * 0.5f, min.x, max.x);
		}

		tvec.y = Mathf.Clamp((target.transform.position.y - transform.position.y) * 0.2f + (min.y + max.y) * 0.5f, min.y, max.y);
		tvec.z = Mathf.Clamp((target.transform.position.z - transform.position.z) * 0.2f + (min.z + max.z) * 0.5f, min.z, max.z);

		transform.localPosition = tvec;
	}
}
