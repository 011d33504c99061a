/*
 * Cross-fades two groups of objects. ChangeToBefore fades each object in beforeObjs from alpha 0
 * to 1 and fades each object in afterObjs from 1 to 0; ChangeToAfter does the reverse. Each call
 * reuses or attaches a TweenAlpha on every object, restarts it and plays it forward, so a new call
 * takes over from a fade that is still running. Passing false replaces timer with 0.01 seconds, so
 * the switch happens almost at once. ChangeBeforeSprite and ChangeAfterSprite swap the sprite
 * shown by one object in either group.
 */
using UnityEngine;
using System.Collections.Generic;

public class AlphaBlandAnimation : MonoBehaviour {
	public List<GameObject> beforeObjs;
	public List<GameObject> afterObjs;
	/// <summary>
	/// Fade length in seconds for the animated change; calls that pass false do not read it.
	/// </summary>
	public float timer;

	public void ChangeBeforeSprite(string name, int idx = 0) {
		// An index past the end of the list is ignored without error, but a negative index is not
		// checked here.
		if (idx >= beforeObjs.Count) {
			return;
		}
		beforeObjs [idx].GetComponent<UISprite> ().spriteName = name;
	}

	public void ChangeAfterSprite(string name, int idx = 0) {
		if (idx >= afterObjs.Count) {
			return;
		}
		afterObjs [idx].GetComponent<UISprite> ().spriteName = name;
	}

	public void ChangeToBefore(bool b = true) {
		if (b) {
			for (int i = 0; i < beforeObjs.Count; i++) {
				TweenAlpha ta = beforeObjs [i].GetComponent<TweenAlpha> ();
				if (ta == null) {
					// The tween is added on first use, so the objects need no TweenAlpha set up
					// beforehand.
					ta = beforeObjs [i].AddComponent<TweenAlpha> ();
				}
				ta.from = 0;
				ta.to = 1;
				ta.duration = timer;
				// Resetting before playing makes every call start from its from value, even if an
				// earlier tween on this object is still running or has finished.
				ta.ResetToBeginning ();
				ta.PlayForward ();
			}
			for (int i = 0; i < afterObjs.Count; i++) {
				TweenAlpha ta = afterObjs [i].GetComponent<TweenAlpha> ();
				if (ta == null) {
					ta = afterObjs [i].AddComponent<TweenAlpha> ();
				}
				ta.from = 1;
				ta.to = 0;
				ta.duration = timer;
				ta.ResetToBeginning ();
				ta.PlayForward ();
			}
		} else {
			for (int i = 0; i < beforeObjs.Count; i++) {
				TweenAlpha ta = beforeObjs [i].GetComponent<TweenAlpha> ();
				if (ta == null) {
					ta = beforeObjs [i].AddComponent<TweenAlpha> ();
				}
				ta.from = 0;
				ta.to = 1;
				// With a 0.01 second duration the objects reach their end alpha within about a
				// frame.
				ta.duration = 0.01f;
				ta.ResetToBeginning ();
				ta.PlayForward ();
			}
			for (int i = 0; i < afterObjs.Count; i++) {
				TweenAlpha ta = afterObjs [i].GetComponent<TweenAlpha> ();
				if (ta == null) {
					ta = afterObjs [i].AddComponent<TweenAlpha> ();
				}
				ta.from = 1;
				ta.to = 0;
				ta.duration = 0.01f;
				ta.ResetToBeginning ();
				ta.PlayForward ();
			}
		}
	}

	public void ChangeToAfter(bool b = true) {
		if (b) {
			for (int i = 0; i < beforeObjs.Count; i++) {
				TweenAlpha ta = beforeObjs [i].GetComponent<TweenAlpha> ();
				if (ta == null) {
					ta = beforeObjs [i].AddComponent<TweenAlpha> ();
				}
				ta.from = 1;
				ta.to = 0;
				ta.duration = timer;
				ta.ResetToBeginning ();
				ta.PlayForward ();
			}
			for (int i = 0; i < afterObjs.Count; i++) {
				TweenAlpha ta = afterObjs [i].GetComponent<TweenAlpha> ();
				if (ta == null) {
					ta = afterObjs [i].AddComponent<TweenAlpha> ();
				}
				ta.from = 0;
				ta.to = 1;
				ta.duration = timer;
				ta.ResetToBeginning ();
				ta.PlayForward ();
			}
		} else {
			for (int i = 0; i < beforeObjs.Count; i++) {
				TweenAlpha ta = beforeObjs [i].GetComponent<TweenAlpha> ();
				if (ta == null) {
					ta = beforeObjs [i].AddComponent<TweenAlpha> ();
				}
				ta.from = 1;
				ta.to = 0;
				ta.duration = 0.01f;
				ta.ResetToBeginning ();
				ta.PlayForward ();
			}
			for (int i = 0; i < afterObjs.Count; i++) {
				TweenAlpha ta = afterObjs [i].GetComponent<TweenAlpha> ();
				if (ta == null) {
					ta = afterObjs [i].AddComponent<TweenAlpha> ();
				}
				ta.from = 0;
				ta.to = 1;
				ta.duration = 0.01f;
				ta.ResetToBeginning ();
				ta.PlayForward ();
			}
		}
	}
}
