/*
 * An asset holding the premium cash shown for each real-money product and the number of seconds
 * between daily gifts.
 */
using System.Collections.Generic;

using UnityEngine;

public class ShopPricesDB : ScriptableObject
{
    [SerializeField] private List<ShopPriceInfo> shopPricesInfo;
    [SerializeField] private double dailyGiftSecondsBetween;

    public List<ShopPriceInfo> ShopPricesInfo
    {
        get { return shopPricesInfo; }
    }

    public double DailyGiftSecondsBetween
    {
        get { return dailyGiftSecondsBetween; }
    }
}
