// Stand-in for UnityEngine.Input (Unity engine is not available here): mouse, touches and keys as the host set them
// through Engine.Touch/Release/Key; edges (Down/Up) last one frame.
using System.Collections.Generic;

namespace UnityEngine {
    public static class Input {
        // state for the current frame, computed by Engine.Step from the host's requests
        internal static bool held, down, up;
        internal static Vector2 pos, lastPos;
        internal static TouchPhase phase;
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        public static bool multiTouchEnabled { get; set; } = true;

        public static Vector3 mousePosition { get { return new Vector3(pos.x, pos.y, 0f); } }
        /// <summary>
        /// Only button 0 ever reads as pressed here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        /// <summary>
        /// The mouse counts as the one touch here; Unity keeps the mouse and touches apart.
        /// </summary>
        public static int touchCount { get { return (held || up) ? 1 : 0; } }
        public static Touch GetTouch(int index) {
            if (index != 0 || touchCount == 0) throw new System.ArgumentException("Index out of bounds.");
            return new Touch { fingerId = 0, position = pos, deltaPosition = pos - lastPos, phase = phase, tapCount = 1 };
        }
        public static Touch[] touches {
            get { return touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) }; }
        }

        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        internal static void Clear() {
            held = down = up = false;
            pos = lastPos = Vector2.zero;
            keysHeld.Clear(); keysDown.Clear(); keysUp.Clear();
        }
    }
}
