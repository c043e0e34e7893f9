/*
 * Static helpers for two kinds of player state. The multi-buy setting is kept per device in
 * PlayerPrefs. Building and purchase records are read from or added to StoredData.CloudData, which
 * loads the save the first time it is used.
 */
using UnityEngine;

public static class StoredDataHelper
{
    public static class Buildings
    {
        private const string MULTI_BUY_MULTIPLIER_KEY = "MultiBuyMultiplier";

        public static MultiBuyMultiplier GetMultiBuyMultiplier()
        {
            // With no stored key the setting reads as X1.
            return (MultiBuyMultiplier)PlayerPrefs.GetInt(MULTI_BUY_MULTIPLIER_KEY, (int)MultiBuyMultiplier.X1);
        }

        public static void SetMultiBuyMultiplier(MultiBuyMultiplier value)
        {
            PlayerPrefs.SetInt(MULTI_BUY_MULTIPLIER_KEY, (int)value);
        }

        /// <summary>
        /// The number of levels one purchase buys with the stored multiplier.
        /// </summary>
        public static int GetCurrentMultiBuyMultiplier()
        {
            switch (GetMultiBuyMultiplier())
            {
                case MultiBuyMultiplier.X10:
                    return 10;
                case MultiBuyMultiplier.X25:
                    return 25;
                case MultiBuyMultiplier.X50:
                    return 50;
            }

            // X1, and any value the switch does not list, gives 1 level per purchase.
            return 1;
        }

        public static bool WasBuildingEverBought(int buildingID)
        {
            // buildingID is used directly as the key into BuildingsProgressData.
            return StoredData.CloudData.BuildingsProgressData[buildingID].WasEverBought;
        }
    }

    public static class IAPs
    {
        public static void BuyInApp(InAppProduct product)
        {
            // The purchase goes into the save data, which StoredData writes to its file when the
            // application quits.
            StoredData.CloudData.BoughtInApps.Add(product);
        }
    }
}
