/// <summary>
/// Declaration order fixes the values: PocketBooster 0, ExtraEngineers 1, TimeSkipper 2.
/// </summary>
public enum PremiumShopProduct
{
    // Ważne by w dokładnie takiej klamrze/kolejności/nazewnictwie występowaly elementy
    PocketBooster, ExtraEngineers, TimeSkipper
}
