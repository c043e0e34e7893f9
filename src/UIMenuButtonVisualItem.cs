using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The icon background of a bottom panel tab: normal, pressed or locked.
/// </summary>
public class UIMenuButtonVisualItem : MonoBehaviour
{
    [SerializeField] private Image iconBg;

    /// <summary>
    /// Locked wins over the normal and pressed looks.
    /// </summary>
    public void RefreshIconBg(bool isNormalActive, bool isLocked)
    {
        GlobalMaterialType materialType;
        if (isLocked)
        {
            materialType = GlobalMaterialType.IconDisabledColors;
        }
        else if (isNormalActive)
        {
            materialType = GlobalMaterialType.IconColors;
        }
        else
        {
            materialType = GlobalMaterialType.IconClickedColors;
        }

        iconBg.material = MaterialsFactory.Instance.GetGlobalMaterial(materialType);
    }
}
