// Stand-in for NGUI's UITable (NGUI is not available here): lays out its active children in a grid, left to
// right and top to bottom, `columns` per row (0 = one row), each cell as big as the largest widget of its
// column and row (a child's size is that of its largest widget), plus `padding` around.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour {
	public int columns = 0;
	public Vector2 padding = Vector2.zero;

	public void Reposition() {
		List<Transform> items = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++) {
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf) items.Add(t);
		}
		int cols = columns > 0 ? columns : Mathf.Max(items.Count, 1);
		int rows = (items.Count + cols - 1) / cols;
		float[] colW = new float[cols];
		float[] rowH = new float[Mathf.Max(rows, 1)];
		Vector2[] size = new Vector2[items.Count];
		for (int i = 0; i < items.Count; i++) {
			Vector3 s = items[i].localScale;
			foreach (UIWidget w in items[i].GetComponentsInChildren<UIWidget>())
				size[i] = Vector2.Max(size[i], new Vector2(w.width * Mathf.Abs(s.x), w.height * Mathf.Abs(s.y)));
			colW[i % cols] = Mathf.Max(colW[i % cols], size[i].x);
			rowH[i / cols] = Mathf.Max(rowH[i / cols], size[i].y);
		}
		for (int i = 0; i < items.Count; i++) {
			int c = i % cols, r = i / cols;
			float x = padding.x, y = padding.y;
			for (int k = 0; k < c; k++) x += colW[k] + padding.x * 2f;
			for (int k = 0; k < r; k++) y += rowH[k] + padding.y * 2f;
			Vector3 pos = items[i].localPosition;
			items[i].localPosition = new Vector3(x + colW[c] * 0.5f, -(y + rowH[r] * 0.5f), pos.z);
		}
	}
}
