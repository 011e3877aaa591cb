// Stand-in for ControlFreak2: an on-screen joystick whose config can block the Y axis.
using UnityEngine;

namespace ControlFreak2
{
    public class TouchJoystick : MonoBehaviour
    {
        public JoystickConfig config = new JoystickConfig();
    }
}
