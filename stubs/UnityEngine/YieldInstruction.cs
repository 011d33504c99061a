// Stand-in for UnityEngine.YieldInstruction (Unity engine is not available here): base of what a coroutine may yield.
namespace UnityEngine {
    public class YieldInstruction { }
}
