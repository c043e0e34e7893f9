/// <summary>
/// Stored by number on the shop items, so new values go at the end.
/// </summary>
public enum ShopItemType
{
    Wallet,
    Backapack,
    Treasure,
    PocketBooster,
    ExtraEnginners,
    TimeSkipper,
    ClockAccelerator,
    DailyGift,
    TimeAccelerator,
    GemsStack
}
