// Stand-in for the Invector AI package: the AI enemy (a plain enemy with health).
namespace Invector.vCharacterController.AI
{
    public class vControlAI : vHealthController
    {
    }
}
