using System;
using System.Globalization;
using System.IO;
using IdleCore;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the host does: a new data folder, the host's scenes, frames and taps.
/// </summary>
internal static class Play
{
    /// <summary>The data folder the engine stand-in was last pointed at (null before the first).</summary>
    private static string s_DataFolder;

    /// <summary>
    /// A new, empty data folder that the engine stand-in then uses (see UseDataFolder).
    /// </summary>
    public static string NewDataFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "idle-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        UseDataFolder(folder);
        return folder;
    }

    /// <summary>
    /// Quits the game of the last folder (which saves its data and PlayerPrefs there and clears
    /// StoredData's, so the next use loads this folder's), resets the engine and points it at this
    /// folder. Before the first folder nothing has run, and the default folder is left alone.
    /// </summary>
    private static void UseDataFolder(string folder)
    {
        if (s_DataFolder != null)
        {
            Quit();
        }
        EngineLoop.Reset();
        s_DataFolder = folder;
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
    }

    /// <summary>
    /// Starts the game from the director scene, in the given data folder (a new one by default),
    /// and runs frames until the game scene's UI has started.
    /// </summary>
    public static void Start(string dataFolder = null)
    {
        if (dataFolder == null)
        {
            NewDataFolder();
        }
        else
        {
            UseDataFolder(dataFolder);
        }
        HostDriver.Start();
        for (int i = 0; i < 200 && UIManager.RefreshableItemsManager == null; i++)
        {
            EngineLoop.RunFrame(0.05f);
        }
        Assert.NotNull(UIManager.RefreshableItemsManager);
        Frames(3);
    }

    /// <summary>
    /// A first run: starts in a new folder and closes the EULA and the welcome popups.
    /// </summary>
    public static void StartFirstRun()
    {
        Start();
        Tap("EulaAccept");
        Frames(2);
        Tap("WelcomeBegin");
        Frames(2);
    }

    /// <summary>
    /// A first run with the tutorial skipped from the settings (which closes them), so every tab
    /// is free; returns the data folder.
    /// </summary>
    public static string StartWithoutTutorial()
    {
        StartFirstRun();
        Tap("SettingsButton");
        Frames(1);
        Tap("SkipTutorialButton");
        Frames(2);
        return Application.persistentDataPath;
    }

    /// <summary>
    /// Runs frames of the given game time each.
    /// </summary>
    public static void Frames(int count, float deltaTime = 0.05f)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.RunFrame(deltaTime);
        }
    }

    public static void Tap(string name, int index = 1)
    {
        Assert.True(HostDriver.Tap(name, index), $"no tappable button {name} #{index}");
        Frames(1);
    }

    public static bool CanTap(string name)
    {
        return HostDriver.Show().Contains($"[{name}]");
    }

    public static string Show()
    {
        return HostDriver.Show();
    }

    /// <summary>
    /// Quits as the host does: no frame runs after the quit.
    /// </summary>
    public static void Quit()
    {
        HostDriver.Quit();
    }

    public static UIReader Reader => IdleCoreManager.Instance.UIReader;

    public static UIWriter Writer => IdleCoreManager.Instance.UIWriter;
}

/// <summary>
/// Sets the current culture, as a device locale does, until disposed.
/// </summary>
internal sealed class DeviceCulture : IDisposable
{
    private readonly CultureInfo previous = CultureInfo.CurrentCulture;

    public DeviceCulture(string name)
    {
        CultureInfo.CurrentCulture = new CultureInfo(name);
    }

    public void Dispose()
    {
        CultureInfo.CurrentCulture = previous;
    }
}
