// Stand-in for UnityEngine.LayerMask (Unity engine is not available here): the layer table of the project
// settings - Unity's built-in layers and the game's own (Balloon, Immortal, TouchObject, Tile); a name not in the
// table takes the next free layer, as if the settings had it - and a mask value.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    [Serializable]
    public struct LayerMask {
        static readonly List<string> names = new List<string> {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "Balloon", "Immortal", "TouchObject", "Tile"
        };

        public int value;

        public static int NameToLayer(string layerName) {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int i = names.IndexOf(layerName);
            if (i < 0 && names.Count < 32) {
                names.Add(layerName);
                i = names.Count - 1;
            }
            return i;
        }
    }
}
