// Stand-in for UnityEngine.Camera (Unity engine is not available here): maps screen points (Screen.width x
// Screen.height, through the viewport `rect`) to world points and back, for an orthographic camera
// (orthographicSize = half the view height) or a perspective one (fieldOfView, vertical, degrees), placed at the
// camera's transform position and rotation (its scale is ignored, as in Unity). Screen z is the distance in front
// of the camera.
namespace UnityEngine {
    public class Camera : Behaviour {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        // Where rays start: a perspective camera's near plane; for an orthographic one (the UI camera) well behind
        // it, as NGUI puts its UI camera's near plane behind the camera so widgets at its depth are hit.
        const float near = 0.3f, orthoNear = -1000f;

        static Camera lastMain;

        // The first enabled camera of an active object tagged "MainCamera" (the last one found while it stays so).
        public static Camera main {
            get {
                if (IsMain(lastMain)) return lastMain;
                lastMain = null;
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (IsMain(c)) return lastMain = c;
                return null;
            }
        }

        static bool IsMain(Camera c) {
            return c != null && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.CompareTag("MainCamera");
        }

        float PixelX { get { return rect.x * Screen.width; } }
        float PixelY { get { return rect.y * Screen.height; } }
        float PixelW { get { return Mathf.Max(rect.width * Screen.width, 1f); } }
        float PixelH { get { return Mathf.Max(rect.height * Screen.height, 1f); } }

        // Half the view's height and width at distance z in front of the camera.
        void HalfView(float z, out float hw, out float hh) {
            hh = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            hw = hh * PixelW / PixelH;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) {
            float hw, hh;
            HalfView(position.z, out hw, out hh);
            float nx = (position.x - PixelX) / PixelW * 2f - 1f;
            float ny = (position.y - PixelY) / PixelH * 2f - 1f;
            Vector3 local = new Vector3(nx * hw, ny * hh, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position) {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float hw, hh;
            HalfView(local.z, out hw, out hh);
            float nx = hw != 0f ? local.x / hw : 0f;
            float ny = hh != 0f ? local.y / hh : 0f;
            return new Vector3(PixelX + (nx + 1f) * 0.5f * PixelW, PixelY + (ny + 1f) * 0.5f * PixelH, local.z);
        }

        // A ray from the near plane through the screen point, into the scene.
        public Ray ScreenPointToRay(Vector3 position) {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, orthographic ? orthoNear : near));
            Vector3 dir = orthographic ? transform.rotation * Vector3.forward : origin - transform.position;
            return new Ray(origin, dir);
        }
    }
}
