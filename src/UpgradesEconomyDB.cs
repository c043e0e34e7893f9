using System.Collections.Generic;

using IdleCore;
using UnityEngine;

/// <summary>
/// The research upgrades of one world: one per building, then the cash upgrade last.
/// </summary>
public class UpgradesEconomyDB : ScriptableObject
{
    [SerializeField] private List<UpgradeInfo> upgradesInfo;

    public List<UpgradeInfo> UpgradesInfo
    {
        get { return upgradesInfo; }
    }
}
