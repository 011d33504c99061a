// Stand-in for UnityEngine.Random (Unity engine is not available here): Unity's semantics - Range(int,int) excludes
// max, Range(float,float) includes it.
namespace UnityEngine {
    public static class Random {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) { rng = new System.Random(seed); }

        public static int Range(int min, int max) {
            if (max <= min) return min;
            return rng.Next(min, max);
        }
        public static float Range(float min, float max) {
            // NextDouble stays below 1, so max comes only from float rounding, unlike Unity's
            // inclusive max.
            return min + (float)rng.NextDouble() * (max - min);
        }
        public static float value { get { return (float)rng.NextDouble(); } }
        public static Vector2 insideUnitCircle {
            get {
                float a = value * Mathf.PI * 2f, r = Mathf.Sqrt(value);
                return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r);
            }
        }
    }
}
