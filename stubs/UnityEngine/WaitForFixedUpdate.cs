// Stand-in for UnityEngine.WaitForFixedUpdate (Unity engine is not available here): resumes after the next fixed step.
namespace UnityEngine {
    public sealed class WaitForFixedUpdate : YieldInstruction { }
}
