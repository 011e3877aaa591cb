// Stand-in for the Unity engine: Gizmos, lines recorded instead of drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Gizmos
    {
        static Gizmos()
        {
            EngineHost.Resetting += () =>
            {
                Lines.Clear();
                color = Color.white;
            };
        }

        public static readonly List<(Vector3 from, Vector3 to, Color color)> Lines = new List<(Vector3 from, Vector3 to, Color color)>();

        public static Color color = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Lines.Add((from, to, color));
        }
    }
}
