/// <summary>
/// A check a button can call to decide whether it should be shown as active.
/// </summary>
public delegate bool ShouldBeButtonActive();
