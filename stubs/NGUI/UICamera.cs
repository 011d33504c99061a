// Stand-in for NGUI's UICamera (NGUI is not available here): marks the camera that sees the UI. Touches are fed
// to buttons by the host, so it does no raycasting.
using UnityEngine;

public class UICamera : MonoBehaviour {
	// The camera of the first UICamera in the scene, else the main camera.
	public static Camera mainCamera {
		get {
			UICamera ui = Object.FindObjectOfType<UICamera>();
			Camera cam = ui != null ? ui.GetComponent<Camera>() : null;
			return cam != null ? cam : Camera.main;
		}
	}
}
