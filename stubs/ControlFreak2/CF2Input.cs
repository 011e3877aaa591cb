// Stand-in for ControlFreak2 touch input: reads the button, key and axis state the host sets.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        private static readonly HashSet<string> held = new HashSet<string>();
        private static readonly Dictionary<string, int> pressFrame = new Dictionary<string, int>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        static CF2Input()
        {
            EngineHost.Resetting += () => { held.Clear(); pressFrame.Clear(); axes.Clear(); };
        }

        public static float GetAxis(string name)
        {
            float v;
            return axes.TryGetValue(name, out v) ? v : 0f;
        }

        public static bool GetButtonDown(string name)
        {
            int f;
            // Down is seen only in the frame after Press or Hold was called, where real input
            // reports it in the very frame the press happens.
            return pressFrame.TryGetValue(name, out f) && Time.frameCount == f + 1;
        }

        public static bool GetButton(string name)
        {
            return held.Contains(name) || GetButtonDown(name);
        }

        public static bool GetKey(KeyCode key)
        {
            return GetButton(key.ToString());
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetButtonDown(key.ToString());
        }

        public static bool GetMouseButton(int button)
        {
            return GetButton("Mouse" + button);
        }

        public static void Press(string name)
        {
            pressFrame[name] = Time.frameCount;
        }

        public static void Hold(string name)
        {
            if (held.Add(name))
                pressFrame[name] = Time.frameCount;
        }

        public static void Release(string name)
        {
            held.Remove(name);
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }
    }
}
