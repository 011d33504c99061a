// The host's part, standing in for a legacy clip's motion: while the object's Animation has the clip's state going,
// the named child moves from `from` to `to` by the state's normalized time (as the clip's position curve does); held
// while the player is off.
using UnityEngine;

public class ClipMotion : MonoBehaviour {
    public string state;
    public string child;
    public Vector3 from;
    public Vector3 to;

    void Update() {
        Animation a = GetComponent<Animation>();
        if (!a.enabled) return;
        transform.Find(child).localPosition = Vector3.Lerp(from, to, Mathf.Clamp01(a[state].normalizedTime));
    }
}
