/// <summary>
/// Contract for shop entries that need an Init call.
/// </summary>
public interface IShopItem
{
    void Init();
}
