// Stand-in for RageConstraint (RageTools' position constraint between a leader and a Follower object): the
// Follower (the camera rig) starts at this object's x/y and then moves toward it each frame, PositionSnap being how
// fast it closes the gap (per second), kept between minPos and maxPos when isLimitPos; its z stays.
using UnityEngine;

public class RageConstraint : MonoBehaviour {
    public GameObject Follower;
    public float PositionSnap;
    public bool isLimitPos;
    public Vector3 minPos;
    public Vector3 maxPos;

    void Start() {
        if (Follower != null) Follower.transform.position = Target(1f);
    }

    void LateUpdate() {
        if (Follower != null) Follower.transform.position = Target(Mathf.Clamp01(PositionSnap * Time.deltaTime));
    }

    Vector3 Target(float t) {
        Vector3 f = Follower.transform.position;
        Vector3 p = Vector3.Lerp(f, new Vector3(transform.position.x, transform.position.y, f.z), t);
        if (isLimitPos) {
            p.x = Mathf.Clamp(p.x, minPos.x, maxPos.x);
            p.y = Mathf.Clamp(p.y, minPos.y, maxPos.y);
        }
        return p;
    }
}
