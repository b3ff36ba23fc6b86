// Stand-in for the engine's script attributes, small exception types and namespaces that src/ only imports.
using System;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public abstract class PropertyAttribute : Attribute { }
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : PropertyAttribute { }
    /// <summary>
    /// Min and max are dropped here. Unity's RangeAttribute keeps them in its min and max fields.
    /// </summary>
    public class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    public class UnassignedReferenceException : Exception { }
}

namespace UnityEngine.Analytics { internal class Placeholder { } }
namespace UnityEngine.iOS { internal class Placeholder { } }
