// Stand-in for IPCycler, the picker plugin's scrolling wheel: holds the handler called when the wheel stops.
// The stand-in wheel never scrolls by itself (it snaps straight to the index it is set to).
using UnityEngine;

public class IPCycler : MonoBehaviour {
    public delegate void CyclerStoppedHandler();

    public CyclerStoppedHandler onCyclerStopped;
}
