// Stand-in for UnityEngine.SpriteRenderer (Unity engine is not available here): keeps the sprite, tint and flips.
namespace UnityEngine {
    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public bool flipY;
    }
}
