using UnityEngine;
using System.Collections.Generic;

// Draws the path between the stage buttons of the stage map: a start piece (first two stages),
// one link piece per further stage going down and up in turn, and an end piece.
public class LineController : MonoBehaviour {

	// sprite the pieces are copied from
	[SerializeField]
	private UISprite line;

	[System.NonSerialized]
	public List<GameObject> lines = new List<GameObject>();

	// length of the whole path
	public float width;

	private const float START_WIDTH = 164f;
	private const float LINK_WIDTH = 144f;

	public void Init(int count) {
		for (int i = 0; i < lines.Count; i++) {
			Destroy(lines[i]);
		}
		lines.Clear();
		line.gameObject.SetActive(false);

		count = Mathf.Max(count, 2);

		AddLine("Stage_line_start", 0f);
		float x = START_WIDTH;
		for (int i = 2; i < count; i++) {
			AddLine(i % 2 == 0 ? "Stage_line_link1" : "Stage_line_link2", x);
			x += LINK_WIDTH;
		}
		AddLine("Stage_line_end", x);

		width = x + LINK_WIDTH;
	}

	private void AddLine(string spriteName, float x) {
		GameObject obj = Instantiate(line.gameObject) as GameObject;
		obj.transform.parent = transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = new Vector3(x, 0f, 0f);
		obj.GetComponent<UISprite>().spriteName = spriteName;
		obj.SetActive(true);
		lines.Add(obj);
	}
}
