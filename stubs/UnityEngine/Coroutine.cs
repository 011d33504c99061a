// Stand-in for UnityEngine.Coroutine (Unity engine is not available here): handle of a running coroutine; the engine
// steps its enumerator (see Engine).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class Coroutine : YieldInstruction {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator routine;             // the enumerator started by the game
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>(); // nested enumerators
        internal object waitFor;                  // what the current yield waits for
        internal float resumeAt;                  // for WaitForSeconds(Realtime)
        internal int waitFrame;                   // frame of the last yield
        internal bool done;
        internal Coroutine() { }
    }
}
