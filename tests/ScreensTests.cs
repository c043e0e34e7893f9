/*
 * Checks the tabs and their screens, research purchases, the fortune wheel and the speed-up boost.
 * It also defines the Session helpers that the other test files use. Session buys the first
 * building and closes its story note, and gives cash through the game's writer. It restarts in the
 * same folder after moving saved timestamps in PlayerData.json and PlayerPrefs.json back, so time
 * appears to have passed. ActiveScreens lists the BookmarkType of each BookmarkScreen found, so
 * the tab test can require exactly one screen.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using CrimsonPlugins;
using IdleSpaceUI;
using Xunit;

/// <summary>
/// Sessions for the screen tests: a first run with the tutorial skipped, cash given through the
/// game's own writer, and a restart in the same data folder as the host does it.
/// </summary>
internal static class Session
{
    public static void BuyKite()
    {
        Play.Tap("BuyButton");
        Play.Tap("StoryNoteClose");
    }

    public static void Give(double cash)
    {
        // Cash goes in as the amount of a doubled video bonus, and one frame runs before the
        // caller's next step.
        Play.Writer.ClaimDoubleUpVideoBonus(cash);
        Play.Frames(1);
    }

    /// <summary>
    /// Quits as the host does (no frame runs after the quit), moves the saved clocks back by the
    /// given minutes and starts again in the same folder.
    /// </summary>
    public static void Restart(string folder, double awayMinutes = 0, double installedMinutesAgo = 0)
    {
        // The quit comes first, so the edits below are made to the files as saved, and those edits
        // are what the next start reads.
        HostDriver.Quit();
        // Moving LastIncomeTime back is the absence that the catch-up pays for. Moving InstallTime
        // back makes the install look older, which the speed-up button waits on.
        MoveBack(Path.Combine(folder, "PlayerData.json"), "CommonVariables", "LastIncomeTime", awayMinutes);
        MoveBack(Path.Combine(folder, "PlayerPrefs.json"), "strings", "InstallTime", installedMinutesAgo);
        Play.Start(folder);
    }

    private static void MoveBack(string path, string section, string key, double minutes)
    {
        // Zero minutes skips reading and rewriting the file altogether.
        if (minutes == 0)
        {
            return;
        }
        JsonNode data = JsonNode.Parse(File.ReadAllText(path));
        // RoundtripKind keeps the stored Kind, and the "o" format writes the value back in the
        // same round-trip form, so only the time shifts.
        DateTime time = DateTime.Parse((string)data[section][key], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        data[section][key] = time.AddMinutes(-minutes).ToString("o", CultureInfo.InvariantCulture);
        File.WriteAllText(path, data.ToJsonString());
    }
}

public class ScreensTests
{
    [Fact]
    public void EachTabShowsOnlyItsScreenAndTheLastTabComesBackAfterRestart()
    {
        string folder = Play.StartWithoutTutorial();
        // A new run shows the buildings screen alone.
        Assert.Equal(new[] { BookmarkType.Buildings }, ActiveScreens());

        (string, BookmarkType)[] tabs =
        {
            ("ResearchTab", BookmarkType.Upgrades),
            ("WheelTab", BookmarkType.FortuneWheel),
            ("ShopTab", BookmarkType.Shop),
            ("BuildingsTab", BookmarkType.Buildings),
            ("EngineersTab", BookmarkType.Engineers)
        };
        foreach ((string tab, BookmarkType screen) in tabs)
        {
            Play.Tap(tab);
            Assert.Equal(new[] { screen }, ActiveScreens());
        }

        // After the restart, the engineers screen, the last tab tapped, is shown again.
        Session.Restart(folder);
        Assert.Equal(new[] { BookmarkType.Engineers }, ActiveScreens());
    }

    [Fact]
    public void ResearchTabBuysAnAffordableResearchThatRaisesItsTargetsIncome()
    {
        Play.StartWithoutTutorial();
        Session.BuyKite();
        // Buying the kite uses up the 50 starting cash, so 499 is one short of the 500 research.
        // The extra 1 buys it and leaves 0.
        Session.Give(499);
        Play.Tap("ResearchTab");
        Assert.False(Play.CanTap("BuyResearchButton"));

        Session.Give(1);
        Play.Tap("BuyResearchButton");

        Assert.Equal(0d, Play.Reader.GetCurrentCash().Value);
        // The research lifts the first building's income from its base of 10 to 15.
        Assert.Equal(15d, Play.Reader.GetBuildingIncome(0).Value);
        string screen = Play.Show();
        // The bought level leaves the list, and the next level of the same research takes its
        // place.
        Assert.DoesNotContain("Upgrades/better_engines_1", screen);
        Assert.Contains("Name: Upgrades/better_engines_2", screen);
    }

    [Fact]
    public void WheelSpinAfterAWatchedVideoTakesASegmentMultiplierAndAddsFourHoursUpToTwelve()
    {
        Play.StartWithoutTutorial();
        Session.BuyKite();
        Play.Tap("WheelTab");
        // The multipliers of the wheel segments are collected before any spin, so the result can
        // be checked against them.
        int[] segments = UnityEngine.Object.FindObjectsOfType<FortuneWheelMultiplierMultiplier>().Select(s => s.Multiplier).ToArray();

        AdAdapter.Instance.NextVideoWatched = false;
        Play.Tap("SpinButton");
        // An unwatched video gives no spin, so no bonus is active.
        Assert.False(Play.Reader.IsFortuneWheelBonusActive());

        Play.Tap("SpinButton");
        int multiplier = Play.Reader.GetFortuneWheelMultiplier();
        Assert.Contains(multiplier, segments);
        Assert.Contains($"BonusMultiplier: x{multiplier}", Play.Show());
        // The first building's base income of 10 is multiplied by the segment's multiplier.
        Assert.Equal(10d * multiplier, Play.Reader.GetBuildingIncome(0).Value);
        // The range allows up to a second to pass between the spin and the read.
        Assert.InRange(Play.Reader.GetFortuneWheelBonusTimeLeft(), 4 * 3600 - 1, 4 * 3600);

        for (int i = 0; i < 3; i++)
        {
            Play.Tap("SpinButton");
        }
        // Three more spins would add twelve hours to the four remaining, but the time left stops
        // at twelve hours.
        Assert.InRange(Play.Reader.GetFortuneWheelBonusTimeLeft(), 12 * 3600 - 1, 12 * 3600);
    }

    /// <summary>
    /// The button shows once a minute has passed since install; the boost is free until the
    /// second world is seen, then it takes a video.
    /// </summary>
    [Theory]
    [InlineData(false, "SpeedUpPopupFree", "SpeedUpPopupVideo")]
    [InlineData(true, "SpeedUpPopupVideo", "SpeedUpPopupFree")]
    public void SpeedUpButtonOpensItsPopupAndTheClaimRunsTheX30Boost(bool secondWorldSeen, string claim, string other)
    {
        string folder = Play.StartWithoutTutorial();
        Session.BuyKite();
        // Right after install the button is not shown, because less than a minute has passed.
        Assert.False(Play.CanTap("SpeedUpButton"));

        // Five minutes since install is past the one-minute wait.
        Session.Restart(folder, installedMinutesAgo: 5);
        if (secondWorldSeen)
        {
            Play.Writer.SetSecondWorldSeen();
        }
        Play.Tap("SpeedUpButton");
        // Only the popup button that matches the second-world state is offered.
        Assert.False(Play.CanTap(other));
        Play.Tap(claim);

        Assert.InRange(Play.Reader.GetSpeedUpBonusTimeLeft(), 59, 60);
        // The boost lasts about 60 seconds and multiplies the base income of 10 by 30, giving 300.
        Assert.Equal(300d, Play.Reader.GetBuildingIncome(0).Value);
        Assert.Contains("Income: 300 ", Play.Show());

        Play.Tap("SpeedUpButton");
        // Tapping the button again while the boost runs opens no popup.
        Assert.False(Play.CanTap("SpeedUpPopupNo"));
    }

    private static BookmarkType[] ActiveScreens()
    {
        return UnityEngine.Object.FindObjectsOfType<BookmarkScreen>().Select(s => s.BookmarkType).ToArray();
    }
}
