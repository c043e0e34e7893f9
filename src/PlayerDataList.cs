using System.Collections.Generic;

/// <summary>
/// A list kept in the stored player data.
/// </summary>
public class PlayerDataList<T> : List<T>
{
}
