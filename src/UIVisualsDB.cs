using System.Collections.Generic;

using UnityEngine;

public class UIVisualsDB : ScriptableObject
{
    /// <summary>
    /// One entry per world, in world order.
    /// </summary>
    [SerializeField] private List<UIVisualInfo> uiVisualInfos;

    public List<UIVisualInfo> UIVisualInfos
    {
        get { return uiVisualInfos; }
    }
}
