// Stand-in for UnityEngine.SerializeField (Unity engine is not available here): editor marker, no effect here.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
