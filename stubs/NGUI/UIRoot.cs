// Stand-in for NGUI's UIRoot (NGUI is not available here): marks the top object of a scene's UI (the host's scene
// table puts one in each UI scene). Nothing is drawn here, so it does no screen scaling.
using UnityEngine;

public class UIRoot : MonoBehaviour {
}
