/*
 * Lists per-world unlock prices in a Unity asset, indexed by world ID as UIWriterImpl reads them.
 */
using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class WorldSettings
{
    [SerializeField] double nextWorldUnlockCost;
    [SerializeField] double costReductionMultiplier = 0.5f;

    public double NextWorldUnlockCost { get { return nextWorldUnlockCost; } }
    /// <summary>
    /// Scales by costReductionMultiplier, 0.5 by default, so a cost of 1000 becomes 500.
    /// </summary>
    public double NextWorldUnlockCostWithAd { get { return nextWorldUnlockCost * costReductionMultiplier; } }

    public const float COST_REDUCTION = 0.5f;
}

public class CommonWorldSettings : ScriptableObject
{
    [SerializeField] List<WorldSettings> worldSettings;
    public List<WorldSettings> WorldSettings { get { return worldSettings; } }
}
