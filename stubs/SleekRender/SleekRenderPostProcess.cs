// Stand-in for SleekRender: a post-process renderer, here a plain component.
using UnityEngine;

namespace SleekRender
{
    public class SleekRenderPostProcess : MonoBehaviour
    {
    }
}
