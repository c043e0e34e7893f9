/// <summary>
/// Stored progress of one building. WasEverBought outlives resets; Level and IncomeProgress do not.
/// </summary>
public class BuildingProgressData
{
    public int ID { get; set; }
    public int Level { get; set; }
    public double IncomeProgress { get; set; }
    public bool WasEverBought { get; set; }
}
