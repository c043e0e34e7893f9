/*
 * Looks up in-app product records from a serialized list by product or by store ID; each lookup
 * returns the first match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InAppDB : ScriptableObject {
  [SerializeField] private List<InAppInfo> InAppInfos_p;

  public List<InAppInfo> InAppInfos { get { return InAppInfos_p; } }

  public InAppInfo GetInAppInfo(InAppProduct product) {
    // Returns null when no record matches, unlike the two methods below, which throw.
    return InAppInfos.Find(x => x.Product == product);
  }

  public string GetProductID(InAppProduct product) {
    var info = InAppInfos.Find(x => x.Product == product);
    if (info != null) {
      return info.ProductID;
    }
    throw new Exception("No product info for product: " + product);
  }

  public InAppProduct GetProductByID(string productID) {
    var info = InAppInfos.Find(x => x.ProductID == productID);
    if (info != null) {
      return info.Product;
    }
    throw new Exception("No product info for product id: " + productID);
  }
}
