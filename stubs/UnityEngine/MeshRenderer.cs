// Stand-in for UnityEngine.MeshRenderer (Unity engine is not available here): a renderer that draws nothing.
namespace UnityEngine {
    public class MeshRenderer : Renderer {
    }
}
