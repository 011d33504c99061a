// Stand-in for NGUI's UIRect (NGUI is not available here): common base of widgets and panels; has an alpha.
using UnityEngine;

public abstract class UIRect : MonoBehaviour {
	public abstract float alpha { get; set; }
}
