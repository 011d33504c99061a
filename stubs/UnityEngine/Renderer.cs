// Stand-in for UnityEngine.Renderer (Unity engine is not available here): draws nothing; keeps whether it is
// shown and its draw order.
namespace UnityEngine {
    public class Renderer : Component {
        bool on = true;
        public int sortingOrder;

        public bool enabled {
            get { return on; }
            set { on = value; }
        }
    }
}
