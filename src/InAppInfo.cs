/*
 * Serializable record for one in-app product, exposing its inspector-set fields through read-only
 * properties.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

[Serializable]
public class InAppInfo {
  /// <summary>
  /// Matched against InAppProduct values by the InAppDB lookups.
  /// </summary>
  [SerializeField] private InAppProduct Product_p;
  [SerializeField] private string ProductID_p;
  [SerializeField] private int Price_p;
  [SerializeField] private ProductType ProductType_p;
  [SerializeField] private string Name_p;


  #region Properties

  public InAppProduct Product { get { return Product_p; } }

  public string ProductID { get { return ProductID_p; } }

  public int Price { get { return Price_p; } }

  public ProductType ProductType { get { return ProductType_p; } }

  public string Name { get { return Name_p; } }



  #endregion Properties

  /// <summary>
  /// Formatting of the integer Price is left to CommonMethods.
  /// </summary>
  public string GetPriceAsStringWith99() {
    return CommonMethods.GetPriceAsStringWith99(Price);
  }
}
