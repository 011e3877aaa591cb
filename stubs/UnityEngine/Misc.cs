// Stand-in for the Unity engine: CanvasGroup, Sprite, Texture, Texture2D, and the empty namespaces the scripts import.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public class Sprite : Object { }

    public class Texture : Object { }

    public class Texture2D : Texture { }
}

namespace UnityEngine.AI
{
    internal static class Placeholder { }
}
