using UnityEngine;

/// <summary>
/// The premium cash that a real-money product is shown to give.
/// </summary>
[System.Serializable]
public class ShopPriceInfo
{
    [SerializeField] private InAppProduct inAppProduct;
    [SerializeField] private int premiumCashBonus;

    public InAppProduct InAppProduct
    {
        get { return inAppProduct; }
    }

    public int PremiumCashBonus
    {
        get { return premiumCashBonus; }
    }
}
