using System;
using System.Text.Json;

/// <summary>
/// Hands the player data to the save: it needs saving while it differs from what was last saved
/// or loaded.
/// </summary>
public class PlayerDataCloudBridge : ISaveable
{
    /// <summary>
    /// Raised when player data arrive from the cloud. This build keeps the data in a local file
    /// only, so nothing raises it.
    /// </summary>
    public static Action OnCloudLoaded = () => { };

    private PlayerDataContainer data;
    private string savedJson;

    public PlayerDataCloudBridge(PlayerDataContainer data, string savedJson)
    {
        this.data = data;
        this.savedJson = savedJson;
    }

    public bool NeedSave
    {
        get { return ToJson() != savedJson; }
    }

    public PlayerDataContainer Data
    {
        get { return data; }
    }

    public void OnSaved()
    {
        savedJson = ToJson();
    }

    private string ToJson()
    {
        return JsonSerializer.Serialize(data);
    }
}
