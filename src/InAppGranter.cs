/*
 * Records a purchase and, for the three cash products, adds the remote-configured premium cash
 * amount before logging the event; restored purchases grant nothing.
 */
using UnityEngine;

public class InAppGranter : MonoBehaviour {

  public static void GrantInApp(InAppProduct product, bool isRestoring) {
    if (!isRestoring) {


      StoredDataHelper.IAPs.BuyInApp(product);
      // Other products are only recorded through BuyInApp, which also keeps PremiumCashAmountToAdd
      // from throwing for them.
      switch (product) {
        case InAppProduct.Wallet:
        case InAppProduct.Backpack:
        case InAppProduct.TreasureChest:
          StoredData.CloudData.CommonVariables.PremiumCash = StoredData.CloudData.CommonVariables.PremiumCash + RV.RV.PremiumCashAmountToAdd(product);
          break;
      }

      SelbeDor.Transaction.InApp.Purchased.LogEvent(product);

      Debug.Log("InAppGranter. Granted: " + product);
    }
    else {
      Debug.Log("InAppGranter. Not Granted because restoring: " + product);
    }
  }
}
