// Stand-in for the Unity engine: inspector and component attributes (no effect here).
using System;

namespace UnityEngine
{
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    public class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    /// <summary>
    /// The required component is not added here, as Unity would add it on AddComponent.
    /// </summary>
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
