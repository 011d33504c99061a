// The host's part, standing in for the damage box's clips: "damageBox_open" brings the glove out (its collider on)
// and the closing clip puts it back when the box is done (its isDamage off again).
using UnityEngine;

public class DamageBoxClip : MonoBehaviour {
    public Collider2D glove;

    void Update() {
        glove.enabled = GetComponent<DamageBoxObject>().isDamage;
    }
}
