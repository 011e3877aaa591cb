// Stand-in for ControlFreak2: the cursor's lock state and visibility.
using UnityEngine;

namespace ControlFreak2
{
    public static class CFCursor
    {
        public static CursorLockMode lockState = CursorLockMode.None;
        public static bool visible = true;

        static CFCursor()
        {
            EngineHost.Resetting += () => { lockState = CursorLockMode.None; visible = true; };
        }
    }
}
