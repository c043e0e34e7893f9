/*
 * Plain mutable holder pairing a target ID with an upgrade level and type.
 */
using IdleCore;

public class UpgradeProgressData
{
    public int TargetID { get; set; }
    public int UpgradeLevel { get; set; }
    public UpgradeType UpgradeType { get; set; }
}
