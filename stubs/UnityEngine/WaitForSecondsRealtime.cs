// Stand-in for UnityEngine.WaitForSecondsRealtime (Unity engine is not available here): resumes after unscaled seconds.
namespace UnityEngine {
    public class WaitForSecondsRealtime : YieldInstruction {
        internal float m_Seconds;
        public WaitForSecondsRealtime(float time) { m_Seconds = time; }
    }
}
