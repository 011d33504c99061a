using UnityEngine;
using System.Collections;

// Moves a menu layer (world map, stage map, backgrounds) by finger drags and to set points,
// kept inside min..max (local position).
public class DragController : MonoBehaviour {

	public Vector3 min;
	public Vector3 max;

	// axes the drag moves, named as the game names them (see PerspectiveMovingSprite):
	// vertical lets the layer move along x, horizontal along y
	public bool horizontal;
	public bool vertical;

	// drag multiplier (parallax layers move by drag * mag)
	public float mag = 1f;

	// true while moving to a set point (MoveToPosition)
	public bool isdrag;

	// length of the horizontal range
	public float width {
		get { return max.x - min.x; }
	}

	private Vector3 startPos;
	private Vector3 targetPos;

	public void SetMinMax(Vector3 _min, Vector3 _max) {
		min = _min;
		max = _max;
	}

	public void SetHorision(bool b) {
		horizontal = b;
	}

	public void SetVertical(bool b) {
		vertical = b;
	}

	// finger down: remember where the layer was
	public void DragStart() {
		StopCoroutine("MoveEvent");
		isdrag = false;
		startPos = transform.localPosition;
	}

	// finger moved by v (UI units) since DragStart
	public void Draging(Vector3 v) {
		Vector3 pos = startPos + v * mag;
		if (!vertical)
			pos.x = startPos.x;
		if (!horizontal)
			pos.y = startPos.y;
		pos.z = transform.localPosition.z;
		transform.localPosition = Clamp(pos);
	}

	public void SetPosition(Vector3 v) {
		StopCoroutine("MoveEvent");
		isdrag = false;
		transform.localPosition = Clamp(new Vector3(v.x * mag, v.y * mag, transform.localPosition.z));
		startPos = transform.localPosition;
	}

	public void MoveToPosition(Vector3 v) {
		StopCoroutine("MoveEvent");
		isdrag = true;
		targetPos = Clamp(new Vector3(v.x * mag, v.y * mag, transform.localPosition.z));
		StartCoroutine("MoveEvent");
	}

	IEnumerator MoveEvent() {
		Vector3 target = targetPos;
		Vector3 from = transform.localPosition;
		float t = 0f;
		while (t < 1f) {
			t = Mathf.Clamp(t + Time.deltaTime * 2f, 0f, 1f);
			transform.localPosition = Vector3.Lerp(from, target, Mathf.Sin(t * Mathf.PI * 0.5f));
			yield return null;
		}
		startPos = transform.localPosition;
		isdrag = false;
	}

	private Vector3 Clamp(Vector3 v) {
		v.x = Mathf.Clamp(v.x, Mathf.Min(min.x, max.x), Mathf.Max(min.x, max.x));
		v.y = Mathf.Clamp(v.y, Mathf.Min(min.y, max.y), Mathf.Max(min.y, max.y));
		return v;
	}
}
