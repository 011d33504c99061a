// Stand-in for UnityEngine.LayerMask (Unity engine is not available here): the layer table of the project
// settings (Unity's built-in layers and the game's own ones) and a mask value.
using System;

namespace UnityEngine {
    [Serializable]
    public struct LayerMask {
        static readonly string[] names = {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "Balloon", "Immortal", "TouchObject", "Tile"
        };

        public int value;

        public static int NameToLayer(string layerName) {
            if (string.IsNullOrEmpty(layerName)) return -1;
            return Array.IndexOf(names, layerName);
        }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }
}
