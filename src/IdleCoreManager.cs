/*
 * Creates the game core once on Awakened with CoreEventsUnityImpl, announces the first world load,
 * and advances the core clock every frame; its UI accessors forward to the core and need Awakened
 * to have run.
 */
using UnityEngine;
using IdleCore;
using TMPro;

public class IdleCoreManager : Singleton<IdleCoreManager>
{
    private CoreBuilder core;

    public UIReader UIReader
    {
        get { return core.GetUIReader(); }
    }

    public UIWriter UIWriter
    {
        get { return core.GetUIWriter(); }
    }

    public UIDebug UIDebug
    {
        get { return core.GetUIDebug(); }
    }

    private ClockTriggerCore clockTriggerCore
    {
        get { return core.GetClockTriggerCore(); }
    }

    protected override void Awakened()
    {
        Application.targetFrameRate = 500;
        QualitySettings.vSyncCount = 0;
        core = new CoreBuilder(new CoreEventsUnityImpl());
        // true selects the first-load path in CoreEventsUnityImpl.OnWorldReloaded.
        core.CoreEventsAccessor.OnWorldReloaded(true, CachedPlayerData.WorldID);
    }

    void Update()
    {
        clockTriggerCore.TriggerCore();
    }
}
