using System.Collections.Generic;

using UnityEngine;

public class UpgradesVisualInfoDB : ScriptableObject
{
    /// <summary>
    /// Building upgrades are matched by TargetID modulo the upgrades list count; the entry named
    /// "ALL", the last one, is the cash upgrade.
    /// </summary>
    [SerializeField] private List<UpgradeVisualInfo> infos;

    public List<UpgradeVisualInfo> Infos
    {
        get { return infos; }
    }
}
