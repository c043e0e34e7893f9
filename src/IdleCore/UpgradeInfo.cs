using System.Collections.Generic;

using UnityEngine;

namespace IdleCore
{
    /// <summary>
    /// One research upgrade of a world: the building it targets (its ID; 0 for the cash upgrade)
    /// and the cost of each level.
    /// </summary>
    [System.Serializable]
    public class UpgradeInfo
    {
        [SerializeField] private int targetID;
        [SerializeField] private UpgradeType upgradeType;
        [SerializeField] private List<double> costs;

        public int TargetID
        {
            get { return targetID; }
        }

        public UpgradeType UpgradeType
        {
            get { return upgradeType; }
        }

        public List<double> Costs
        {
            get { return costs; }
        }
    }
}
