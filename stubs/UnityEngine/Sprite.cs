// Stand-in for the Unity engine: Sprite, an image asset (no pixels here; asset fields stay null).
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }
}
