// Stand-in for NaNooController, the community-notice service's controller (it fetches a notice and shows it in
// noticeObj). There is no service here: asking for a notice finds none, so isGetNotice stays false.
using UnityEngine;

public class NaNooController : MonoBehaviour {
    public GameObject noticeObj;
    public bool isGetNotice;
    // How many times the game asked for notices.
    public int postCount;

    public void PostNotice() {
        postCount++;
        isGetNotice = false;
        Debug.Log("[notice] notices asked: none");
    }
}
