// Stand-in for ControlFreak2: a joystick's settings.
namespace ControlFreak2
{
    public class JoystickConfig
    {
        public bool blockY;
    }
}
