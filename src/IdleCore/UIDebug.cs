/*
 * The debug access handed out by CoreBuilder; it declares no members.
 */
namespace IdleCore
{
    public interface UIDebug
    {
    }
}
