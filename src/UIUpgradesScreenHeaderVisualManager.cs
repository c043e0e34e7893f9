/// <summary>
/// Research screen header, themed as the shop screen's header is.
/// </summary>
public class UIUpgradesScreenHeaderVisualManager : UIShopScreenHeaderVisualManager
{
}
