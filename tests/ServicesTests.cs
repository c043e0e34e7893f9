/*
 * Checks services around the core game: the back key sent through HostDriver, notifications
 * scheduled on quit, sign-in and achievements, the debug panel and its remote switch, the
 * first-run welcome, the rate-us prompt and the analytics file. What the game writes to
 * Console.Error is captured to read the scheduled notifications. Analytics events are read back as
 * JSON lines from Analytics.jsonl in the run's data folder. DeviceData fields are set directly to
 * move the rate-us timer back.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine.Purchasing;
using Xunit;

public class ServicesTests
{
    [Fact]
    public void BackClosesTheOpenPopupAndOnTheMainScreenSchedulesTheNotificationsAndQuits()
    {
        Play.StartWithoutTutorial();
        Play.Tap("SettingsButton");

        HostDriver.Back();
        // With settings open, one back press closes the popup and does not quit.
        Play.Frames(1);
        Assert.False(Play.CanTap("SettingsCloseButton"));
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);
        Assert.False(UnityEngine.Application.QuitRequested);

        // Console.Error is swapped for a StringWriter and restored in finally, so later tests
        // write to the real stream even if the back step throws.
        TextWriter console = Console.Error;
        StringWriter output = new StringWriter();
        Console.SetError(output);
        try
        {
            HostDriver.Back();
            Play.Frames(1);
        }
        finally
        {
            Console.SetError(console);
        }

        Assert.True(UnityEngine.Application.QuitRequested);
        // Each line starting "Local notification" is cut at its first colon. The parts must match,
        // in order, one "scheduled in N s" line per value of LocalNotificationSeconds.
        Assert.Equal(RV.RV.LocalNotificationSeconds.Select(seconds => $"Local notification scheduled in {seconds} s"),
            output.ToString().Split('\n').Where(line => line.StartsWith("Local notification")).Select(line => line.Split(':')[0]));
    }

    [Fact]
    public void AfterSigningInFromTheSettingsAnEraAdvanceUnlocksItsAchievement()
    {
        Play.StartWithoutTutorial();
        Play.Tap("SettingsButton");
        // Signing in goes through the achievements button in settings. The cash given after it
        // pays for the next era.
        Play.Tap("AchievementsButton");
        Play.Tap("SettingsCloseButton");
        Session.Give(1e6);

        Play.Tap("NextEraButton");
        Play.Frames(20);

        // After twenty frames, World1 must be the only unlocked achievement.
        Assert.Equal(new[] { CrimsonPlugins.RCAchievement.World1 }, CrimsonPlugins.RankingCloudAdapter.Instance.p_rankingInstance.UnlockedAchievements);
    }

    [Fact]
    public void DebugSkip6hPaysSixHoursOfIncomeOnTheNextTick()
    {
        Play.StartWithoutTutorial();
        Play.Tap("BuyButton");
        Play.Tap("StoryNoteClose");
        Play.Tap("SettingsButton");
        Play.Tap("DebugConsoleButton");

        // Skip6h must pay 6 × 3600 = 21600 seconds of income, which AssertPays counts in income
        // cycles of the first building.
        Run.AssertPays(6 * 3600, () => Play.Tap("Skip6h"));
        Play.Tap("CloseDebugPanel");
        // Closing the debug panel hides its buttons.
        Assert.False(Play.CanTap("Skip6h"));
    }

    [Fact]
    public void DebugConsoleButtonIsRemovedWhenRemoteValuesDisallowIt()
    {
        // The config file sits in a new data folder. The variable is cleared in finally rather
        // than restored to its earlier value.
        string config = Path.Combine(Play.NewDataFolder(), "remote.json");
        File.WriteAllText(config, "{\"EnableDebugConsole\": \"false\"}");
        Environment.SetEnvironmentVariable("REMOTE_CONFIG_FILE", config);
        try
        {
            Play.StartWithoutTutorial();
            Play.Tap("SettingsButton");
            Assert.False(Play.CanTap("DebugConsoleButton"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("REMOTE_CONFIG_FILE", null);
        }
    }

    [Fact]
    public void WelcomeShowsOnTheFirstRunOnly()
    {
        Play.StartFirstRun();
        // The first run's data folder is kept so the second start reads what that run saved.
        string folder = UnityEngine.Application.persistentDataPath;
        Play.Quit();

        Play.Start(folder);
        Play.Frames(2);
        // Two frames after the second start, neither the welcome nor the EULA is shown, and no
        // popup is open.
        Assert.False(Play.CanTap("WelcomeBegin"));
        Assert.False(Play.CanTap("EulaAccept"));
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);
    }

    /// <summary>Buying a new building asks for a rating once the delay since install (or the last ask) has passed; a rating ends the asking.</summary>
    [Theory]
    [InlineData("RateUs", true)]
    [InlineData("RateUsNoThanks", false)]
    public void RateUsAsksAfterABuyUntilRated(string button, bool rated)
    {
        Play.StartWithoutTutorial();
        Play.Tap("BuyButton");
        // The first building's purchase does not ask for a rating.
        Assert.False(Play.CanTap("RateUs"));
        Play.Tap("StoryNoteClose");
        // Skipping time and running a tick earn the cash for the second and third buildings.
        DebugMethods.SkipTime(1);
        Run.Tick();

        // The last ask is put an hour back, so the delay counts as passed before the next building
        // is bought.
        DeviceData.LastRateUsPopup = DateTime.UtcNow.AddHours(-1);
        Play.Tap("BuyButton", 2);
        Play.Tap(button);
        Assert.False(Play.CanTap("RateUs"));
        Assert.Equal(rated, DeviceData.WasGameRatedByUser);
        // Either button records the ask time as now.
        Assert.InRange(DeviceData.LastRateUsPopup, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);

        DeviceData.LastRateUsPopup = DateTime.UtcNow.AddHours(-1);
        Play.Tap("BuyButton", 3);
        Assert.Equal(1, Play.Reader.GetBuildingLevel(2));
        // After a rating, the third building brings no ask. After "No thanks", it asks again.
        Assert.Equal(!rated, Play.CanTap("RateUs"));
    }

    [Fact]
    public void SessionEventsReachTheAnalyticsFile()
    {
        string folder = Play.StartWithoutTutorial();
        // The store is told "wallet" is paid, so the purchase succeeds and is logged.
        StandInStore.MarkPaid("wallet");
        Play.Tap("ShopTab");
        Play.Tap("BuyWalletButton");

        string[] lines = File.ReadAllLines(Path.Combine(folder, "Analytics.jsonl"));
        // Each expected line is looked up by its index in the file, and a missing line gives −1,
        // which fails the check below.
        int[] order = new[]
        {
            "{\"category\":\"Milestones\",\"action\":\"TutorialBuyPlaneStarted\"}",
            "{\"category\":\"Milestones\",\"action\":\"TutorialSkippedByUser\"}",
            "{\"category\":\"Transaction\",\"action\":\"InApp\",\"label\":\"Purchased\",\"data\":{\"product\":\"Wallet\"}}"
        }.Select(line => Array.IndexOf(lines, line)).ToArray();
        // The three lines must all be present and in this order, and the indexes are shown if the
        // check fails.
        Assert.True(0 <= order[0] && order[0] < order[1] && order[1] < order[2], string.Join(",", order));

        // Four events logged directly must be the file's last four lines, each with its data
        // fields named as below.
        SelbeDor.Other.TempError.ICloudException.LogEvent("e");
        SelbeDor.Other.GlobalInitializer.InitializationFailed.LogEvent("g");
        SelbeDor.Other.FileValidation.FileNotInJson.LogEvent("p", true);
        SelbeDor.Other.FileValidation.JsonNotDownloadedYetHarmless.LogEvent("p", true);
        Assert.Equal(new[]
        {
            "{\"category\":\"Other\",\"action\":\"TempError\",\"label\":\"ICloudException\",\"data\":{\"exceptionMessage\":\"e\"}}",
            "{\"category\":\"Other\",\"action\":\"GlobalInitializer\",\"label\":\"InitializationFailed\",\"data\":{\"globalName\":\"g\"}}",
            "{\"category\":\"Other\",\"action\":\"FileValidation\",\"label\":\"FileNotInJson\",\"data\":{\"relativePath\":\"p\",\"isFromDisk\":true}}",
            "{\"category\":\"Other\",\"action\":\"FileValidation\",\"label\":\"JsonNotDownloadedYetHarmless\",\"data\":{\"relativePath\":\"p\",\"isFromDisk\":true}}"
        }, File.ReadAllLines(Path.Combine(folder, "Analytics.jsonl")).TakeLast(4));
    }
}
