using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using IdleCore;

/// <summary>
/// Buy button of one upgrade card: shows the price and is active while the cash covers it.
/// </summary>
public class UIUpgradeButtonController : MonoBehaviour
{
    [SerializeField, Required] private TextMeshProUGUI upgradeCostText;
    [SerializeField, Required] private UIOrange3DButtonVisuals uI3DButtonVisuals;

    private Upgrade upgrade;

    private bool isForFree;

    public void Init(Upgrade upgrade)
    {
        this.upgrade = upgrade;

        uI3DButtonVisuals.Init(ShouldBeButtonActive);
        RefreshCost();
    }

    /// <summary>
    /// Used by the tutorial: the next purchase through this button costs nothing.
    /// </summary>
    public void TurnOnFreeMode()
    {
        isForFree = true;
        RefreshCost();
    }

    /// <summary>
    /// The core charges the cost carried by the Upgrade it gets, so free mode hands it a copy
    /// priced at 0.
    /// </summary>
    public void OnBuyButton()
    {
        Upgrade upgradeToBuy = upgrade;
        if (isForFree)
        {
            upgradeToBuy = new Upgrade(upgrade.TargetID, upgrade.Level, 0, upgrade.Type);
            isForFree = false;
        }

        IdleCoreManager.Instance.UIWriter.TryBuyUpgrade(upgradeToBuy);
    }

    private bool ShouldBeButtonActive()
    {
        Cash cash = IdleCoreManager.Instance.UIReader.GetCurrentCash();
        return cash.HasAmount(GetCost());
    }

    private Cash GetCost()
    {
        return isForFree ? (Cash)0 : upgrade.NextLevelCost;
    }

    private void RefreshCost()
    {
        Cash cost = GetCost();
        upgradeCostText.text = $"{cost.ValueAsString().value} {cost.ValueAsString().suffix}";
    }
}
