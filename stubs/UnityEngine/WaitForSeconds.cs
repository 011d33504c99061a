// Stand-in for UnityEngine.WaitForSeconds (Unity engine is not available here): resumes after scaled seconds.
namespace UnityEngine {
    public sealed class WaitForSeconds : YieldInstruction {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
}
