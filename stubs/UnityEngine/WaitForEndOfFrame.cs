// Stand-in for UnityEngine.WaitForEndOfFrame (Unity engine is not available here): resumes at the end of the frame.
namespace UnityEngine {
    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
