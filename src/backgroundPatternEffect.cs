/*
 * Animates decorative background sprites for the InfinityFlyGameController scene, with the layout
 * and motion chosen by state. Init must run before Update, since only Init assigns core, which
 * Update reads. Init hides the template objects, then builds or repositions cloned pieces: stacked
 * drifting pairs for states 0–1, mirrored rows sliding inward for 2–3, a pulsing 10×10 grid for
 * 4–5, and twenty coroutine-driven fireworks for 6. Update turns or moves this container by the
 * global state and moves each piece by its own stored state. A piece in state 0 or 1 adopts the
 * current global state only when it scrolls off the bottom. SetEnable fades every child sprite's
 * alpha between 0 and 0.2, and Update freezes all motion while enabled is false or the game is
 * paused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BackgroundPatternEffect : MonoBehaviour {

	/// <summary>
	/// Set only in Init; Update returns early while its isPause is true.
	/// </summary>
	InfinityFlyGameController core;

	/// <summary>
	/// Templates that are hidden and cloned; states 0–1 use entries 0 and 1, other states only
	/// entry 0.
	/// </summary>
	[SerializeField] private GameObject[] patterns;

	/// <summary>
	/// Order matters: Update pairs entries by index, with even and odd members moving in mirrored
	/// directions.
	/// </summary>
	[SerializeField] private List<PatternObject> list_pattern = new List<PatternObject>();
	[SerializeField] private List<FireWorkObject> list_firework = new List<FireWorkObject>();

	/// <summary>
	/// Selects the layout built by Init and the motion in Update. SetState clamps to 0..5, so state
	/// 6 comes only from the inspector or a direct write to this public field.
	/// </summary>
	public int state = 0;

	private Vector2 canvas;

	private class PatternObject {
		public GameObject gameobject;
		/// <summary>
		/// The motion this piece currently follows; it can lag behind the global state until the
		/// piece wraps.
		/// </summary>
		public int state;
	}

	/// <summary>
	/// While false, Update skips all motion; SetEnable changes it around its fade.
	/// </summary>
	public bool enabled = true;

	void Start() {
	}

	public void Init() {
		core = GameObject.FindGameObjectWithTag("GameController").GetComponent<InfinityFlyGameController>();

		for (int cnt = 0; cnt < patterns.Length; cnt++) {
			patterns[cnt].SetActive(false);
		}

		// Width and height of the Canvas-tagged sprite; every layout position and wrap limit
		// scales from these.
		canvas = new Vector2(GameObject.FindGameObjectWithTag("Canvas").GetComponent<UISprite>().width, GameObject.FindGameObjectWithTag("Canvas").GetComponent<UISprite>().height);

		// Builds six pairs only when the list is empty. Pair cnt sits at y = -h/2 + 250(cnt+1);
		// with h = 1280, pair 0 is at -390 and pair 5 at 860.
		if (state == 0 || state == 1) {
			if (list_pattern.Count == 0) {
				for (int cnt = 0; cnt < 6; cnt++) {
					PatternObject temp = new PatternObject();
					temp.state = 0;

					temp.gameobject = (GameObject)Instantiate(patterns[0]);
					temp.gameobject.transform.parent = transform;
					temp.gameobject.transform.localPosition = new Vector3(0, -canvas.y * 0.5f + 250 * (cnt + 1), 0);
					temp.gameobject.transform.localScale = Vector3.one;
					temp.gameobject.SetActive(true);

					list_pattern.Add(temp);

					temp = new PatternObject();
					temp.state = 0;

					temp.gameobject = (GameObject)Instantiate(patterns[1]);
					temp.gameobject.transform.parent = transform;
					temp.gameobject.transform.localPosition = new Vector3(0, -canvas.y * 0.5f + 250 * (cnt + 1), 0);
					temp.gameobject.transform.localScale = Vector3.one;
					temp.gameobject.SetActive(true);

					list_pattern.Add(temp);
				}
			}
			else {
				// A re-Init with a filled list only moves the first twelve entries, spacing them
				// from 250*cnt so pair 0 lands at -h/2. Their stored states are left unchanged.
				for (int cnt = 0; cnt < 6; cnt++) {
					list_pattern[cnt * 2].gameobject.transform.localPosition = new Vector3(0, -canvas.y * 0.5f + 250 * cnt, 0);
					list_pattern[cnt * 2 + 1].gameobject.transform.localPosition = new Vector3(0, -canvas.y * 0.5f + 250 * cnt, 0);
				}
			}
		}
		else if (state == 2 || state == 3) {
			// Seven mirrored pairs rotated 90°. With w = 720, cnt 0 sits at ±504 with y-scale 1,
			// and cnt 6 at ±72 with y-scale 0.4.
			if (list_pattern.Count == 0) {
				for (int cnt = 0; cnt < 7; cnt++) {
					PatternObject temp = new PatternObject();
					temp.state = 2;

					temp.gameobject = (GameObject)Instantiate(patterns[0]);
					temp.gameobject.transform.parent = transform;
					temp.gameobject.transform.localPosition = new Vector3(-canvas.x * 0.7f + canvas.x * 0.1f * cnt, 0, 0);
					temp.gameobject.transform.localEulerAngles = new Vector3(0, 0, 90);
					temp.gameobject.transform.localScale = new Vector3(1, 1 - 0.1f * cnt, 1);
					temp.gameobject.SetActive(true);

					list_pattern.Add(temp);

					temp = new PatternObject();
					temp.state = 2;

					temp.gameobject = (GameObject)Instantiate(patterns[0]);
					temp.gameobject.transform.parent = transform;
					temp.gameobject.transform.localPosition = new Vector3(canvas.x * 0.7f - canvas.x * 0.1f * cnt, 0, 0);
					temp.gameobject.transform.localEulerAngles = new Vector3(0, 0, 90);
					temp.gameobject.transform.localScale = new Vector3(1, 1 - 0.1f * cnt, 1);
					temp.gameobject.SetActive(true);

					list_pattern.Add(temp);
				}
			}
			else {
				for (int cnt = 0; cnt < 7; cnt++) {
					list_pattern[cnt * 2].gameobject.transform.localPosition = new Vector3(-canvas.x * 0.7f + canvas.x * 0.1f * cnt, 0, 0);
					list_pattern[cnt * 2].gameobject.transform.localEulerAngles = new Vector3(0, 0, 90);
					list_pattern[cnt * 2].gameobject.transform.localScale = new Vector3(1, 1 - 0.1f * cnt, 1);

					list_pattern[cnt * 2 + 1].gameobject.transform.localPosition = new Vector3(canvas.x * 0.7f - canvas.x * 0.1f * cnt, 0, 0);
					list_pattern[cnt * 2 + 1].gameobject.transform.localEulerAngles = new Vector3(0, 0, 90);
					list_pattern[cnt * 2 + 1].gameobject.transform.localScale = new Vector3(1, 1 - 0.1f * cnt, 1);
				}
			}
		}
		else if (state == 4 || state == 5) {
			// Grid spaced 200 apart and centred on the origin (k = 0 gives x = -900, k = 9 gives
			// 900), built only when the list is empty. Each tile's state cycles 4, 5, 6 from
			// ((k*20+r)%3)+4 and picks its size from width. For example, k = 1 and r = 0 gives 20
			// % 3 = 2, so state 6 and size 100.
			if (list_pattern.Count == 0) {
				int[] width = new int[] { 150, 50, 100 };
				for (int k = 0; k < 10; k++) {
					for (int r = 0; r < 10; r++) {
						PatternObject temp = new PatternObject();
						temp.state = ((k * 20 + r) % 3) + 4;
						temp.gameobject = (GameObject)Instantiate(patterns[0]);
						temp.gameobject.transform.parent = transform;
						temp.gameobject.transform.localPosition = new Vector3((k - 4.5f) * 200, (r - 4.5f) * 200);
						temp.gameobject.transform.localEulerAngles = Vector3.zero;
						temp.gameobject.transform.localScale = Vector3.one;
						temp.gameobject.SetActive(true);
						temp.gameobject.GetComponent<UISprite>().width = width[Mathf.Clamp(temp.state - 4, 0, 2)];
						temp.gameobject.GetComponent<UISprite>().height = width[Mathf.Clamp(temp.state - 4, 0, 2)];

						list_pattern.Add(temp);
					}
				}
			}
		}
		else if (state == 6) {
			// This branch has no empty check, so each Init in state 6 adds twenty more fireworks
			// and starts another firing loop.
			for (int cnt = 0; cnt < 20; cnt++) {
				GameObject temp = (GameObject)Instantiate(patterns[0]);
				temp.transform.parent = transform;
				temp.transform.localScale = Vector3.one * 2;

				FireWorkObject temp_firework = temp.GetComponent<FireWorkObject>();
				temp_firework.Init();
				list_firework.Add(temp_firework);
			}

			StartCoroutine("StartFireWork");
		}

	}

	/// <summary>
	/// Advances only on frames where Update runs past its early return; it drives the grid pulse
	/// and tilt.
	/// </summary>
	private float timer1 = 0;

	/// <summary>
	/// Highest piece position this frame, used as the respawn anchor for wrapped pieces.
	/// </summary>
	private Vector3 topPos = Vector3.zero;

	public float moveSpeed = 100;

	/// <summary>
	/// Tilt angles for grid tiles in states 4, 5 and 6 respectively.
	/// </summary>
	private Vector3[] pattern3Vec = new Vector3[3];

	void Update() {
		if (core.isPause || ! enabled)
			return;

		// Starts from zero, so if no piece is above y = 0, wrapped pieces respawn at y 250 or 350.
		topPos = Vector3.zero;
		for(int cnt = 0; cnt < list_pattern.Count;cnt++){
			if(topPos.y < list_pattern[cnt].gameobject.transform.localPosition.y) {
				topPos = list_pattern[cnt].gameobject.transform.localPosition;
			}
		}

		if (state == 2) {
			// The whole container spins at 18° per second, counterclockwise in state 2 and
			// clockwise in state 3.
			transform.localEulerAngles += Vector3.forward * Time.deltaTime * 18;

			if (transform.localEulerAngles.z > 360)
				transform.localEulerAngles -= Vector3.forward * 360;
		}
		else if (state == 3) {
			transform.localEulerAngles -= Vector3.forward * Time.deltaTime * 18;

			if (transform.localEulerAngles.z < -360)
				transform.localEulerAngles += Vector3.forward * 360;
		}
		else if (state == 4) {
			transform.localEulerAngles += Vector3.forward * Time.deltaTime * 15;

			if (transform.localEulerAngles.z > 360)
				transform.localEulerAngles -= Vector3.forward * 360;
			// The grid drifts down 100 per second and jumps up 600 below -600. Since 600 is three
			// grid spacings of 200, the jump is not visible.
			transform.localPosition -= Vector3.up * Time.deltaTime * 100;
			if (transform.localPosition.y < -600)
				transform.localPosition += Vector3.up * 600;

			// Phase x = timer1*2 feeds cos(90x°), clamped to 0..1 and scaled to 90°. At timer1 =
			// 0.25, entries 0 and 1 both give cos 45° ≈ 0.707, about 63.6°, and entry 2 gives
			// -63.6°.
			pattern3Vec[0] = Vector3.forward * 90 * Mathf.Clamp(Mathf.Cos(90 * ((timer1 * 2 - 1) % 2) * Mathf.Deg2Rad), 0, 1);
			pattern3Vec[1] = Vector3.forward * 90 * Mathf.Clamp(Mathf.Cos(90 * (timer1 * 2 % 1) * Mathf.Deg2Rad), 0, 1);
			pattern3Vec[2] = Vector3.back * 90 * Mathf.Clamp(Mathf.Cos(90 * (timer1 * 2 % 2) * Mathf.Deg2Rad), 0, 1);
		}
		else if (state == 5) {
			transform.localEulerAngles -= Vector3.forward * Time.deltaTime * 15;

			if (transform.localEulerAngles.z < -360)
				transform.localEulerAngles += Vector3.forward * 360;
			transform.localPosition -= Vector3.up * Time.deltaTime * 100;
			if (transform.localPosition.y < -600)
				transform.localPosition += Vector3.up * 600;

			pattern3Vec[0] = Vector3.forward * 90 * Mathf.Clamp(Mathf.Cos(90 * ((timer1 * 2 - 1) % 2) * Mathf.Deg2Rad), 0, 1);
			pattern3Vec[1] = Vector3.forward * 90 * Mathf.Clamp(Mathf.Cos(90 * (timer1 * 2 % 1) * Mathf.Deg2Rad), 0, 1);
			pattern3Vec[2] = Vector3.back * 90 * Mathf.Clamp(Mathf.Cos(90 * (timer1 * 2 % 2) * Mathf.Deg2Rad), 0, 1);
		}
		else {
			// States 0, 1 and 6 keep the container unrotated.
			transform.localEulerAngles = Vector3.zero;
		}
		timer1 += Time.deltaTime;

		for (int cnt = 0; cnt < list_pattern.Count; cnt++) {

			
			if (list_pattern[cnt].state == 0) {

				// Even entries drift right and down, odd entries left and down, and each wraps
				// horizontally by one canvas width.
				if (cnt % 2 == 0) {
					list_pattern[cnt].gameobject.transform.localPosition += new Vector3(Time.deltaTime * moveSpeed, -Time.deltaTime * moveSpeed, 0);
					if (list_pattern[cnt].gameobject.transform.localPosition.x > canvas.x) {
						list_pattern[cnt].gameobject.transform.localPosition -= new Vector3(canvas.x, 0, 0);
					}
				}
				else {
					list_pattern[cnt].gameobject.transform.localPosition += new Vector3(-Time.deltaTime * moveSpeed, -Time.deltaTime * moveSpeed, 0);
					if (list_pattern[cnt].gameobject.transform.localPosition.x < -canvas.x) {
						list_pattern[cnt].gameobject.transform.localPosition += new Vector3(canvas.x, 0, 0);
					}
				}

				// Once a piece drops below -(h/2 + 250), it takes the global state. For 0 or 1 it
				// respawns 250 or 350 above the highest piece; for other states it stays put and
				// next frame follows that state's branch.
				if (list_pattern[cnt].gameobject.transform.localPosition.y < -(canvas.y * 0.5f + 250)) {
					list_pattern[cnt].state = state;

					if (state == 0) {
						list_pattern[cnt].gameobject.transform.localPosition = new Vector3(0, topPos.y + 250, 0);
					}
					else if (state == 1) {
						list_pattern[cnt].gameobject.transform.localPosition = new Vector3(0, topPos.y + 350, 0);
					}
				}


			}
			else if (list_pattern[cnt].state == 1) {

				// Direction alternates by pair rather than by entry: entries 0–1 go right and 2–3
				// go left, so both members of a pair move together.
				if ((cnt / 2) % 2 == 0) {
					list_pattern[cnt].gameobject.transform.localPosition += new Vector3(Time.deltaTime * moveSpeed, -Time.deltaTime * moveSpeed, 0);
					if (list_pattern[cnt].gameobject.transform.localPosition.x > canvas.x) {
						list_pattern[cnt].gameobject.transform.localPosition -= new Vector3(canvas.x, 0, 0);
					}
				}
				else {
					list_pattern[cnt].gameobject.transform.localPosition += new Vector3(-Time.deltaTime * moveSpeed, -Time.deltaTime * moveSpeed, 0);
					if (list_pattern[cnt].gameobject.transform.localPosition.x < -canvas.x) {
						list_pattern[cnt].gameobject.transform.localPosition += new Vector3(canvas.x, 0, 0);
					}
				}


				if (list_pattern[cnt].gameobject.transform.localPosition.y < -(canvas.y * 0.5f + 250)) {
					list_pattern[cnt].state = state;

					if (state == 0) {
						list_pattern[cnt].gameobject.transform.localPosition = new Vector3(0, topPos.y + 250, 0);
					}
					else if (state == 1) {
						list_pattern[cnt].gameobject.transform.localPosition = new Vector3(0, topPos.y + 350, 0);
					}
				}
			}
			else if (list_pattern[cnt].state == 2 || list_pattern[cnt].state == 3) {
				// Pieces slide toward the centre; once past x = ±1, they reset to the ±0.7w edge
				// at full scale.
				if (cnt % 2 == 0) {
					list_pattern[cnt].gameobject.transform.localPosition += new Vector3(Time.deltaTime * moveSpeed, 0, 0);

					if (list_pattern[cnt].gameobject.transform.localPosition.x > -1) {
						list_pattern[cnt].gameobject.transform.localPosition = new Vector3(-canvas.x * .7f, 0, 0);
						list_pattern[cnt].gameobject.transform.localScale = Vector3.one;
					}
				}
				else {
					list_pattern[cnt].gameobject.transform.localPosition -= new Vector3(Time.deltaTime * moveSpeed, 0, 0);

					if (list_pattern[cnt].gameobject.transform.localPosition.x < 1) {
						list_pattern[cnt].gameobject.transform.localPosition = new Vector3(canvas.x * .7f, 0, 0);
						list_pattern[cnt].gameobject.transform.localScale = Vector3.one;
					}
				}

				if (list_pattern[cnt].gameobject.transform.localScale.y > 0) {
					// The y-scale tracks distance from centre as |x| / (0.7w); with w = 720, x =
					// -252 gives 0.5. A scale of exactly 0 stays until the edge reset.
					list_pattern[cnt].gameobject.transform.localScale = new Vector3(1, Mathf.Abs(list_pattern[cnt].gameobject.transform.localPosition.x) / (canvas.x * 0.7f), 1);
				}
				
			}

			if (state == 4 || state == 5) {
				// Every piece pulses between 0.7 and 1.0 in uniform scale; |sin| of 360t° repeats
				// every 0.5 s. Each tile's own state 4, 5 or 6 picks its tilt.
				list_pattern[cnt].gameobject.transform.localScale = Vector3.one * (0.7f + Mathf.Abs(Mathf.Sin(360 * timer1 * Mathf.Deg2Rad)) * 0.3f);
				if (list_pattern[cnt].state == 4)
					list_pattern[cnt].gameobject.transform.localEulerAngles = pattern3Vec[0];
				else if (list_pattern[cnt].state == 5)
					list_pattern[cnt].gameobject.transform.localEulerAngles = pattern3Vec[1];
				else if (list_pattern[cnt].state == 6)
					list_pattern[cnt].gameobject.transform.localEulerAngles = pattern3Vec[2];
			}
		}

		
	}

	public void SetState(int i) {
		// Changes only the motion; the layout is rebuilt only when Init runs again.
		state = Mathf.Clamp(i, 0, 5);
	}

	/// <summary>
	/// After 2 s, at random intervals of 0.3 to 1 s, the next firework is reset in round-robin
	/// order at a random point in the central 80% of the canvas. The loop stops only when the
	/// coroutine stops.
	/// </summary>
	private IEnumerator StartFireWork() {
		yield return new WaitForSeconds(2.0f);
		bool loop = true;
		int idx = 0;
		while (loop) {
			yield return new WaitForSeconds(Random.Range(0.3f, 1.0f));
            list_firework[idx].gameObject.GetComponent<FireWorkObject>().Reset( new Vector3( Random.Range(-canvas.x * 0.4f, canvas.x * 0.4f), Random.Range(-canvas.y * 0.4f, canvas.y * 0.4f), 0 ), Color.white);
			idx++;
			idx %= list_firework.Count;

		}
	}

	public void SetEnable( bool b ) {
		StartCoroutine( StartEnable( b ) );
	}

	private IEnumerator StartEnable( bool b ) {

		// Asking for the current value does nothing.
		if (enabled == b)
			yield break;

		// On enable the flag is set before fading in, and on disable it is cleared only after
		// fading out, so pieces keep moving while they fade.
		if (b) {
			enabled = b;
		}

		// Collected once, so sprites added during the fade are not faded.
		UISprite[] sprites = GetComponentsInChildren<UISprite>();

		bool loop = true;
		float count = 0;
		while (loop) {

			// Alpha moves 0.15 per second, so reaching 0.2 takes about 1.33 s. The colour is
			// forced to white, so any tint is replaced.
			count += Time.deltaTime * 0.15f;

			for (int cnt = 0; cnt < sprites.Length; cnt++) {
				if (b) {
					sprites[cnt].color = new Color(1, 1, 1, count);
				} else {
					sprites[cnt].color = new Color(1, 1, 1, 0.2f - count);
				}
			}

			if (count >= 0.2f) {
				loop = false;
			}

			yield return new WaitForEndOfFrame();

		}

		// The last step can overshoot 0.2, so the final alpha is set exactly to 0.2 or 0.
		for (int cnt = 0; cnt < sprites.Length; cnt++) {
			if (b) {
				sprites[cnt].color = new Color(1, 1, 1, 0.2f);
			} else {
				sprites[cnt].color = new Color(1, 1, 1, 0f);
			}
		}

		if (!b) {
			enabled = b;
		}
	}
}
