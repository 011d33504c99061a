// Stand-in for UnityEngine.ExecuteInEditMode (Unity engine is not available here): editor marker, no effect here.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}
