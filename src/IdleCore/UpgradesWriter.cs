namespace IdleCore
{
    /// <summary>
    /// An empty interface; it declares no members.
    /// </summary>
    public interface UpgradesWriter
    {
    }
}
