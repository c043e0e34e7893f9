using System;
using UnityEngine.Purchasing;

/// <summary>
/// Buys the in-app products through the store. A paid purchase is granted, and the registered
/// listeners learn every purchase's result.
/// </summary>
public class InAppManager : Singleton<InAppManager>, IInAppManager
{
    private Action<InAppProduct, bool> onProductBought = (product, success) => { };

    protected override void Awakened()
    {
        foreach (var info in DBs.InAppDB.InAppInfos)
        {
            StandInStore.AddProduct(info.ProductID, info.ProductType, "$" + info.GetPriceAsStringWith99());
        }
    }

    public void BuyProduct(InAppProduct product)
    {
        StandInStore.Purchase(DBs.InAppDB.GetProductID(product), success => OnPurchaseResult(product, success));
    }

    /// <summary>
    /// Restored products are granted with isRestoring set, so nothing is granted twice.
    /// </summary>
    public bool RestorePurchases()
    {
        StandInStore.RestoreTransactions(productID => InAppGranter.GrantInApp(DBs.InAppDB.GetProductByID(productID), true));
        return true;
    }

    public string GetLocalizedPrice(InAppProduct product)
    {
        return StandInStore.GetLocalizedPrice(DBs.InAppDB.GetProductID(product));
    }

    public void RegisterToOnProductBought(Action<InAppProduct, bool> action)
    {
        onProductBought += action;
    }

    public void UnregisterFromOnProductBought(Action<InAppProduct, bool> action)
    {
        onProductBought -= action;
    }

    private void OnPurchaseResult(InAppProduct product, bool success)
    {
        if (success)
        {
            InAppGranter.GrantInApp(product, false);
        }

        onProductBought.Invoke(product, success);
    }
}
