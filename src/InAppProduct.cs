/// <summary>
/// Declaration order fixes the values: Wallet 0, Backpack 1, TreasureChest 2.
/// </summary>
public enum InAppProduct
{
    // Ważne by w dokładnie takiej klamrze/kolejności/nazewnictwie występowaly elementy
    Wallet, Backpack, TreasureChest
}
