// Stand-in for UnityEngine.TextAsset (Unity engine is not available here): a text file loaded by Resources.Load.
using System.Text;

namespace UnityEngine {
    public class TextAsset : Object {
        byte[] data;

        public TextAsset() { data = new byte[0]; }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes; }

        public string text {
            get {
                // Skip a UTF-8 byte order mark as Unity does.
                int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, start, data.Length - start);
            }
        }
        public byte[] bytes { get { return data; } }
        public override string ToString() { return text; }
    }
}
