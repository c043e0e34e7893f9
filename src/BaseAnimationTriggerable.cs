/// <summary>
/// Single-callback contract for objects reacting to an animation start trigger.
/// </summary>
public interface BaseAnimationTriggerable
{
    void OnStartAnimTrigger();
}
