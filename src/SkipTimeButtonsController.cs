/*
 * Debug buttons that skip game time by 1, 6, 24 or 168 hours through DebugMethods.SkipTime. The
 * 1-hour handler first calls Crashlytics.Crash and the 6-hour handler calls ThrowNonFatal.
 */
using Fabric.Crashlytics;
using UnityEngine;

public class SkipTimeButtonsController : MonoBehaviour
{
    public void OnClick1()
    {
        Crashlytics.Crash();
        DebugMethods.SkipTime(1);
    }

    public void OnClick6()
    {
        Crashlytics.ThrowNonFatal();
        DebugMethods.SkipTime(6);
    }

    public void OnClick24()
    {
        DebugMethods.SkipTime(24);
    }

    public void OnClick7d()
    {
        // 7 * 24 = 168 hours.
        DebugMethods.SkipTime(7 * 24);
    }
}
