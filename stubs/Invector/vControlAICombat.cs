// Stand-in for the Invector AI package: the fighting AI enemy.
namespace Invector.vCharacterController.AI
{
    public class vControlAICombat : vControlAI
    {
    }
}
