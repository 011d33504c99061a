using UnityEngine;

// One firework burst of the background effect: grows and fades out where Reset puts it.
public class FireWorkObject : MonoBehaviour {

	public float duration = 1.5f;

	private UISprite sprite;
	private Vector3 baseScale;
	private Color color = Color.white;
	private float timer;
	private bool isPlay;

	public void Init() {
		sprite = GetComponent<UISprite>();
		baseScale = transform.localScale;
		isPlay = false;
		gameObject.SetActive(false);
	}

	// burst again at local position pos in colour c
	public void Reset(Vector3 pos, Color c) {
		transform.localPosition = pos;
		color = c;
		timer = 0f;
		isPlay = true;
		gameObject.SetActive(true);
		SetFrame(0f);
	}

	void Update() {
		if (!isPlay)
			return;

		timer += Time.deltaTime;
		float t = Mathf.Clamp(timer / duration, 0f, 1f);
		SetFrame(t);

		if (t >= 1f) {
			isPlay = false;
			gameObject.SetActive(false);
		}
	}

	private void SetFrame(float t) {
		transform.localScale = baseScale * Mathf.Lerp(0.2f, 1f, Mathf.Sin(t * Mathf.PI * 0.5f));
		if (sprite != null) {
			sprite.color = new Color(color.r, color.g, color.b, 1f - t * t);
		}
	}
}
