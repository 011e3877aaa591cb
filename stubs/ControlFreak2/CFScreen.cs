// Stand-in for ControlFreak2: the screen's cursor lock flag.
using UnityEngine;

namespace ControlFreak2
{
    public static class CFScreen
    {
        public static bool lockCursor;

        static CFScreen()
        {
            EngineHost.Resetting += () => lockCursor = false;
        }
    }
}
