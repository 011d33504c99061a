/*
 * Removes its own game object when ExitObject is called.
 */
using UnityEngine;

public class warningController : MonoBehaviour {
    public void ExitObject()
    {
        Destroy(this.gameObject);
    }
}
