using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// The game's data assets, loaded from Resources by name on first use and kept for later calls.
/// </summary>
public static class DBs
{
    /// <summary>
    /// One cache serves every type, keyed by resource name alone.
    /// </summary>
    private static Dictionary<string, ScriptableObject> loadedAssets = new Dictionary<string, ScriptableObject>();

    public static CommonSettings CommonSettings
    {
        get { return Get<CommonSettings>("CommonSettings"); }
    }

    public static CommonWorldSettings CommonWorldSettings
    {
        get { return Get<CommonWorldSettings>("CommonWorldSettings"); }
    }

    public static UIThemeDB UIThemeDB
    {
        get { return Get<UIThemeDB>("UIThemeDB"); }
    }

    public static UIVisualsDB UIVisuals
    {
        get { return Get<UIVisualsDB>("UIVisualsDB"); }
    }

    public static InAppDB InAppDB
    {
        get { return Get<InAppDB>("InAppDB"); }
    }

    public static ShopPricesDB ShopPrices
    {
        get { return Get<ShopPricesDB>("ShopPricesDB"); }
    }

    /// <summary>
    /// For example "BuildingsEconomyDB_World2_v1".
    /// </summary>
    public static BuildingsEconomyDB BuildingsEconomyDB(int worldID)
    {
        return Get<BuildingsEconomyDB>("BuildingsEconomyDB"
            + Names.DBSuffix.GetWorldDBSuffix(worldID)
            + Names.DBSuffix.GetEconomyExperimentVariantDBSuffix());
    }

    public static UpgradesEconomyDB UpgradesEconomyDB(int worldID, int economyVariant, bool dbInit)
    {
        return Get<UpgradesEconomyDB>("UpgradesEconomyDB"
            + Names.DBSuffix.GetWorldDBSuffix(worldID)
            + Names.DBSuffix.GetEconomyExperimentVariantDBSuffix(economyVariant, dbInit));
    }

    public static BuildingsVisualInfoDB BuildingsVisualInfoDB(int worldID)
    {
        return Get<BuildingsVisualInfoDB>("BuildingsVisualInfoDB" + Names.DBSuffix.GetWorldDBSuffix(worldID));
    }

    public static UpgradesVisualInfoDB UpgradesVisualInfoDB(int worldID)
    {
        return Get<UpgradesVisualInfoDB>("UpgradesVisualInfoDB" + Names.DBSuffix.GetWorldDBSuffix(worldID));
    }

    private static T Get<T>(string name) where T : ScriptableObject
    {
        ScriptableObject asset;
        // An entry that is null or destroyed is loaded again. A resource that is missing is
        // therefore searched for on every call.
        if (!loadedAssets.TryGetValue(name, out asset) || asset == null)
        {
            asset = Resources.Load<T>(name);
            loadedAssets[name] = asset;
        }

        // A name must always be asked for with the same type. Otherwise this cast throws for the
        // cached asset.
        return (T)asset;
    }
}
