// Stand-in for Unity's RequireComponent: an editor's note; the scene builder adds the component.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute {
        public RequireComponent(Type type) {
        }
    }
}
