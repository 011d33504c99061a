/*
 * Fires triggerList's Animator triggers in a repeating cycle, each after a random wait between
 * minTimer and maxTimer seconds.
 */
using UnityEngine;

public class NGUIAnimatorController : MonoBehaviour
{
	[SerializeField]
	private Animator ani;
	[SerializeField]
	private string[] triggerList;
	[SerializeField]
	private float minTimer = 5f;
	[SerializeField]
	private float maxTimer = 10f;
	private float changeTimer;
	private float aniTimer;
	private int idx;
	// Use this for initialization
	void Start ()
	{
		idx = 0;
		aniTimer = 0f;
		changeTimer = UnityEngine.Random.Range (minTimer, maxTimer);
	}
	
	// Update is called once per frame
	void Update ()
	{
		aniTimer += Time.deltaTime;
		if (changeTimer < aniTimer) {
			// The index advances before firing, so with two or more triggers the first one fired
			// is triggerList[1].
			idx++;
			if (idx >= triggerList.Length) {
				idx = 0;
			}
		
			ani.SetTrigger (triggerList [idx]);
			aniTimer = 0f;
			changeTimer = UnityEngine.Random.Range (minTimer, maxTimer);
		}
	}
}
