// Stand-in for Unity IAP (UnityEngine.Purchasing) and the app store behind it: no payment can be
// made, so every purchase answers unpaid unless a test has called MarkPaid for that product.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class StandInStore
    {
        private static readonly Dictionary<string, ProductType> productTypes = new Dictionary<string, ProductType>();
        private static readonly Dictionary<string, string> localizedPrices = new Dictionary<string, string>();
        private static readonly HashSet<string> paidProducts = new HashSet<string>();
        private static readonly List<string> ownedNonConsumables = new List<string>();

        /// <summary>
        /// The store's catalog entry for a product.
        /// </summary>
        public static void AddProduct(string productId, ProductType type, string localizedPrice)
        {
            productTypes[productId] = type;
            localizedPrices[productId] = localizedPrice;
        }

        /// <summary>
        /// Stand-in only, for tests: the next purchase of the product is paid.
        /// </summary>
        public static void MarkPaid(string productId)
        {
            paidProducts.Add(productId);
        }

        public static void Purchase(string productId, Action<bool> onResult)
        {
            var paid = paidProducts.Remove(productId);
            if (paid && productTypes.TryGetValue(productId, out var type) && type == ProductType.NonConsumable
                && !ownedNonConsumables.Contains(productId))
            {
                ownedNonConsumables.Add(productId);
            }

            onResult(paid);
        }

        /// <summary>
        /// Reports every non-consumable bought before.
        /// </summary>
        public static void RestoreTransactions(Action<string> onRestored)
        {
            foreach (var productId in ownedNonConsumables.ToArray())
            {
                onRestored(productId);
            }
        }

        public static string GetLocalizedPrice(string productId)
        {
            return localizedPrices.TryGetValue(productId, out var price) ? price : string.Empty;
        }
    }
}
