// Stand-in for SpriteMask, the sprite-mask plugin's component: keeps the mask's size (nothing is masked here).
using UnityEngine;

public class SpriteMask : MonoBehaviour {
    public Vector2 size = new Vector2(1f, 1f);
}
