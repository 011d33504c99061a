// Stand-in for NGUI's UIFont (NGUI is not available here): a bitmap font asset; holds nothing (labels draw
// nothing here). Resources gives a blank one named after its path.
using UnityEngine;

public class UIFont : MonoBehaviour {
}
