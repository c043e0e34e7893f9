namespace IdleSpaceUI
{
    /// <summary>
    /// Buildings is value zero, the tab a new player starts on.
    /// </summary>
    public enum BookmarkType
    {
        Buildings,
        Upgrades,
        FortuneWheel,
        Engineers,
        Shop
    }
}
