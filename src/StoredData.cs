using System.IO;
using System.Text.Json;

using UnityEngine;

/// <summary>
/// The player data, loaded from PlayerData.json in the persistent data folder on first use (or new
/// data when there is no file) and saved there when the application quits.
/// </summary>
public static class StoredData
{
    private const string FILE_NAME = "PlayerData.json";

    private static PlayerDataFacade cloudData;
    private static PlayerDataCloudBridge bridge;

    public static PlayerDataFacade CloudData
    {
        get
        {
            if (cloudData == null)
            {
                Load();
            }

            return cloudData;
        }
    }

    private static void Load()
    {
        string path = Path.Combine(Application.persistentDataPath, FILE_NAME);

        PlayerDataContainer container;
        string savedJson = null;

        if (File.Exists(path))
        {
            savedJson = File.ReadAllText(path);
            container = JsonSerializer.Deserialize<PlayerDataContainer>(savedJson);
        }
        else
        {
            container = CreateNewPlayerData();
        }

        bridge = new PlayerDataCloudBridge(container, savedJson);
        cloudData = new PlayerDataFacade(container);

        Application.quitting -= Save;
        Application.quitting += Save;
    }

    private static PlayerDataContainer CreateNewPlayerData()
    {
        var container = new PlayerDataContainer();
        container.CommonVariables.Cash = DBs.CommonSettings.StartCash;
        // Without this the first tick would pay an offline catch-up since year 1.
        container.CommonVariables.LastIncomeTime = CrimsonDate.UtcNow;
        return container;
    }

    /// <summary>
    /// A quit ends the game, so a later use loads the data from the file again.
    /// </summary>
    private static void Save()
    {
        if (bridge.NeedSave)
        {
            File.WriteAllText(Path.Combine(Application.persistentDataPath, FILE_NAME), JsonSerializer.Serialize(bridge.Data));
            bridge.OnSaved();
        }

        cloudData = null;
    }
}
