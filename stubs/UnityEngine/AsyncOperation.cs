// Stand-in for UnityEngine.AsyncOperation (Unity engine is not available here): progress of a scene load.
namespace UnityEngine {
    public class AsyncOperation : YieldInstruction {
        internal bool done;
        internal float prog;
        public bool isDone { get { return done; } }
        public float progress { get { return prog; } }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }
}
