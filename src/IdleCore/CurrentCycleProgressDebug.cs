/*
 * An empty interface; it declares no members to implement.
 */
namespace IdleCore
{
    public interface CurrentCycleProgressDebug
    {
    }
}
