namespace IdleCore
{
    /// <summary>
    /// Advances the core to the current time; called once per frame.
    /// </summary>
    public interface ClockTriggerCore
    {
        void TriggerCore();
    }
}
