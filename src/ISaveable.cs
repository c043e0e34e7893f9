/// <summary>
/// Contract for data that says whether it needs saving, exposes its container, and is told when
/// saved.
/// </summary>
public interface ISaveable
{
    bool NeedSave { get; }
    PlayerDataContainer Data { get; }
    void OnSaved();
}
