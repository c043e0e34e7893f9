namespace CrimsonPlugins
{
    /// <summary>
    /// One achievement for each world reached, World1 to World5.
    /// </summary>
    public enum RCAchievement
    {
        World1,
        World2,
        World3,
        World4,
        World5
    }
}
