/*
 * Implements UIDebug, which has nothing to implement; CoreBuilder creates it.
 */
namespace IdleCore
{
    class UIDebugImpl :
        UIDebug
    {
    }
}
