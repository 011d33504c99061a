// Stand-in for UnityEngine.TextMesh (Unity engine is not available here): keeps the text it shows.
namespace UnityEngine {
    public class TextMesh : Component {
        public string text = "";
    }
}
