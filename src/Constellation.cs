/*
 * Shows this object only when the HUD reports night. It fades the object in with a TweenAlpha that
 * gets a random 5–8 second duration and up to 4 seconds of delay.
 */
using UnityEngine;

public class Constellation : MonoBehaviour {

	private GameController gamecore;

	private TweenAlpha ta;

	// Use this for initialization
	void Start () {
		gamecore = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		ta = GetComponent<TweenAlpha>();
		ta.duration = Random.Range(5.0f, 8.0f);
		ta.delay = Random.Range(0.0f, 4.0f);
	}
	
	// Update is called once per frame
	void Update () {
		if (gamecore.hud.isDay) {
			gameObject.SetActive(false);
		} else {
			gameObject.SetActive(true);
			// PlayForward is restarted only while the tween is not enabled.
			if (!ta.enabled) {
				ta.PlayForward();
			}
		}
	}
}
