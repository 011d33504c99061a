// Stand-in for UnityEngine.AudioListener (Unity engine is not available here): the camera's ears; nothing to hear.
namespace UnityEngine {
    public class AudioListener : Behaviour {
    }
}
