// Stand-in for Unity's SerializeField: marks a field that a loaded scene sets (see Engine.SetField).
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }
}
