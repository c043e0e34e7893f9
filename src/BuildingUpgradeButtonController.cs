/*
 * Drives a building's buy or upgrade button. Init stores the building ID and gives
 * UIOrange3DButtonVisuals a callback that decides whether the button looks active.
 * SetBuildingBought switches the label between the buy and upgrade terms, and RefreshCostVisual
 * writes the current cost. The active check and the cost text both price the upgrade at the
 * current multi-buy multiplier, so they always refer to the same amount.
 */
using I2.Loc;
using IdleCore;
using IdleSpaceUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;

public class BuildingUpgradeButtonController : MonoBehaviour
{
    
    [SerializeField][Required] private TextMeshProUGUI upgradeCostText;
    [SerializeField][Required] private UIOrange3DButtonVisuals uI3DButtonVisuals;
    [SerializeField][Required] private Localize localizeButtonText;
    private int buildingID;

    private Material activeButtonMaterial;
    private Material inactiveButtonMaterial;
    
    public void Init(int buildingID)
    {
        this.buildingID = buildingID;
        
        uI3DButtonVisuals.Init(ShouldBeButtonActive);
    }

    public void SetBuildingBought(bool wasBought)
    {
        if (wasBought)
        {
            localizeButtonText.SetTerm(TermManager.UpgradeTerm);
        }
        else
        {
            localizeButtonText.SetTerm(TermManager.BuyTerm);
        }
    }

    /// <summary>
    /// Active only when current cash covers the cost at the current multi-buy multiplier.
    /// </summary>
    private bool ShouldBeButtonActive()
    {
        Cash currentCost = IdleCoreManager.Instance.UIReader.GetBuildingUpgradeCost(buildingID, StoredDataHelper.Buildings.GetCurrentMultiBuyMultiplier());
        Cash totalCash = IdleCoreManager.Instance.UIReader.GetCurrentCash();
        return totalCash.HasAmount(currentCost);
    }

    public void RefreshCostVisual()
    {
        Cash currentCost = IdleCoreManager.Instance.UIReader.GetBuildingUpgradeCost(buildingID, StoredDataHelper.Buildings.GetCurrentMultiBuyMultiplier());
        upgradeCostText.text = $"{currentCost.ValueAsString().value} {currentCost.ValueAsString().suffix}";
        // Rebuilds the parent layout now, so it fits the new text length in the same frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(upgradeCostText.transform.parent.GetComponent<RectTransform>());
    }
}
