using System.Collections.Generic;

namespace IdleCore
{
    /// <summary>
    /// Lists the next upgrades not yet unlocked; UIReader offers the same call.
    /// </summary>
    public interface UpgradesReader
    {
        List<Upgrade> GetNextNotUnlockedUpgrades();
    }
}
