// Stand-in for the Unity engine: MaskableGraphic, a Graphic that a mask could clip (no masking here).
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
