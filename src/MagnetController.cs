/*
 * Trigger area that pulls each collider tagged Item toward the balloon, unless the balloon is dead
 * or cleared.
 */
using UnityEngine;

public class MagnetController : MonoBehaviour
{
    public BalloonController balloon;
    void OnTriggerStay2D(Collider2D col)
    {
        if (balloon._state == BalloonController.BalloonState.STATE_DEATH || balloon._state == BalloonController.BalloonState.STATE_CLEAR)
        {
            return;
        }
        if (col.tag.Equals("Item"))
        {
            col.GetComponent<ItemController>().Magnetic();
        }
    }
}
