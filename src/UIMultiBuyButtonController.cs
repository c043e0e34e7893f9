using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using IdleCore;

/// <summary>
/// Header button that steps through the multi-buy multipliers. The choice is stored, so it
/// survives a restart.
/// </summary>
public class UIMultiBuyButtonController : MonoBehaviour
{
    [SerializeField, Required] private TextMeshProUGUI multiplierText;

    public void Init()
    {
        RefreshText();
    }

    /// <summary>
    /// Each tap moves to the next multiplier, and after the last one back to the first: X1, X10,
    /// X25, X50, X1.
    /// </summary>
    public void OnMultiBuyButton()
    {
        int multipliersCount = System.Enum.GetValues(typeof(MultiBuyMultiplier)).Length;
        int nextIndex = ((int)StoredDataHelper.Buildings.GetMultiBuyMultiplier() + 1) % multipliersCount;

        StoredDataHelper.Buildings.SetMultiBuyMultiplier((MultiBuyMultiplier)nextIndex);
        CoreEventsUnityImpl.OnMultiBuyMultiplierChangedAction();
        RefreshText();
    }

    private void RefreshText()
    {
        multiplierText.text = $"x{StoredDataHelper.Buildings.GetCurrentMultiBuyMultiplier()}";
    }
}
