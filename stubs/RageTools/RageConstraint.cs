// Stand-in for RageConstraint (RageTools' position constraint between a leader and a Follower object): keeps
// the settings the game sets; nothing is constrained here.
using UnityEngine;

public class RageConstraint : MonoBehaviour {
    public GameObject Follower;
    public float PositionSnap;
    public bool isLimitPos;
    public Vector3 minPos;
    public Vector3 maxPos;
}
