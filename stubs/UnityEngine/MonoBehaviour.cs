// Stand-in for UnityEngine.MonoBehaviour (Unity engine is not available here): base of the game's scripts;
// coroutines (by IEnumerator or by method name), Invoke/InvokeRepeating, print. The engine calls its messages
// (Awake, Start, Update...) by reflection, see Engine.
using System.Collections;

namespace UnityEngine {
    public class MonoBehaviour : Behaviour {
        public bool useGUILayout { get; set; } = true;

        public Coroutine StartCoroutine(IEnumerator routine) {
            return Engine.StartRoutine(this, routine, null);
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value) {
            IEnumerator e = Engine.CallForRoutine(this, methodName, value);
            if (e == null) {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Engine.StartRoutine(this, e, methodName);
        }
        public void StopCoroutine(IEnumerator routine) { Engine.StopRoutines(this, c => c.routine == routine); }
        public void StopCoroutine(Coroutine routine) { Engine.StopRoutines(this, c => c == routine); }
        public void StopCoroutine(string methodName) { Engine.StopRoutines(this, c => c.methodName == methodName); }
        public void StopAllCoroutines() { Engine.StopRoutines(this, c => true); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvokes(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }
        public bool IsInvoking() { return Engine.HasInvoke(this, null); }
        public bool IsInvoking(string methodName) { return Engine.HasInvoke(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
