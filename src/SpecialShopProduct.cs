/// <summary>
/// Lists two special shop products, named like the last two ShopItemType values.
/// </summary>
public enum SpecialShopProduct
{
    TimeAccelerator,
    GemsStack
}
