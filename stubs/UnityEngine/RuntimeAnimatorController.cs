// Stand-in for UnityEngine.RuntimeAnimatorController (Unity engine is not available here): an Animator's state
// machine asset; only its clip list is kept. A blank one (a placeholder from Resources) lists the balloon states
// the game plays on its avatars, so code that steps through the clips has some to step through.
namespace UnityEngine {
    public class RuntimeAnimatorController : Object {
        AnimationClip[] clips;

        public AnimationClip[] animationClips {
            get {
                if (clips == null) {
                    string[] names = { "balloonNormal", "balloonBlow", "balloonAlert", "balloonAirGet",
                                       "balloonWaterGet", "balloonGameClear", "balloonDeath" };
                    clips = new AnimationClip[names.Length];
                    for (int i = 0; i < names.Length; i++) clips[i] = new AnimationClip { name = names[i] };
                }
                return clips;
            }
        }
    }
}
