using CrimsonPlugins;

/// <summary>
/// Shortcuts to the player data most parts read.
/// </summary>
public static class CachedPlayerData
{
    public static int WorldID
    {
        get { return StoredData.CloudData.CommonVariables.WorldID; }
    }

    public static int GetBuildingLevel(int buildingID)
    {
        return StoredData.CloudData.BuildingsProgressData[buildingID].Level;
    }

    /// <summary>
    /// The achievement for having reached the current world; the first world has none.
    /// </summary>
    public static RCAchievement? GetWorldType()
    {
        switch (WorldID)
        {
            case 1:
                return RCAchievement.World1;
            case 2:
                return RCAchievement.World2;
            case 3:
                return RCAchievement.World3;
            case 4:
                return RCAchievement.World4;
            case 5:
                return RCAchievement.World5;
        }

        return null;
    }
}
