using IdleCore;

/// <summary>
/// Stored state of one temporary boost slot (see TemporaryBoostType). The speed up slot starts with
/// its fixed multiplier; the fortune wheel slot starts at 1 until a spin sets it.
/// </summary>
public class TemporaryBoostData
{
    public TemporaryBoostData(int id)
    {
        ID = id;
        Multiplier = id == (int)TemporaryBoostType.SpeedUpBoost ? DBs.CommonSettings.SpeedUpMultiplier : 1;
    }

    public int ID { get; set; }
    public bool IsActive { get; set; }
    public double TimeLeft { get; set; }
    public int Multiplier { get; set; }
}
