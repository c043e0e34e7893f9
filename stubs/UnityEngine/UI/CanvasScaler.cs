// Stand-in for the Unity engine: CanvasScaler; the canvas scale is its Transform's scale.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
    }
}
