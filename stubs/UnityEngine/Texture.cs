// Stand-in for the Unity engine: Texture, the base of image objects (RawImage.texture).
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
