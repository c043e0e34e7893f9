/*
 * Plain data stored with the player in the save file; the constructor only creates the empty
 * boosts list, so every other property starts at its type's default.
 */
using System;

/// <summary>
/// Stored values of the current run and of the player as a whole.
/// </summary>
public class CommonVariablesData
{
    public CommonVariablesData()
    {
        TemporaryBoostsData = new PlayerDataList<TemporaryBoostData>();
    }

    public double Cash { get; set; }
    public double SessionIncome { get; set; }
    public double UserMaxSessionIncome { get; set; }
    public double Engineers { get; set; }
    public int PremiumCash { get; set; }
    /// <summary>
    /// CachedPlayerData maps values 1 to 5 to a world achievement; any other value gives none.
    /// </summary>
    public int WorldID { get; set; }
    public int ResetNumber { get; set; }
    public int PocketBoosterLevel { get; set; }
    public DateTime LastIncomeTime { get; set; }
    public bool WasSecondWorldSeen { get; set; }
    public bool WasAnyPlaneNoteEverSeen { get; set; }
    public PlayerDataList<TemporaryBoostData> TemporaryBoostsData { get; set; }
}
