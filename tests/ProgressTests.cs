/*
 * Checks the prestige reset and its engineer offer, the comeback popup after time away, and what
 * survives a quit and restart. Each test starts a run with the tutorial skipped and taps named
 * controls through Play. It then reads game state through Play.Reader and screen text through
 * Play.Show. Setting AdAdapter.Instance.NextVideoWatched to false makes only the next video count
 * as skipped, because a second tap on the same button is then paid.
 */
using CrimsonPlugins;
using IdleSpaceUI;
using Xunit;

public class ProgressTests
{
    [Fact]
    public void ResetTradesTheRunForEngineersAndTheOfferVideoAddsAFifthMore()
    {
        Play.StartWithoutTutorial();
        Session.BuyKite();
        Session.Give(1e6);
        Play.Tap("EngineersTab");
        // With one kite bought and 1e6 cash given, the engineers tab previews 20 engineers, which
        // is the count the reset below must deliver.
        Assert.Contains("EngineersAfterReset: 20 ", Play.Show());

        Play.Tap("ResetButton");
        Play.Tap("ResetYes");

        Assert.Equal(20d, Play.Reader.GetCurrentEngineersCount());
        // The reset brings cash back to the 50 a new run starts with, as the second test's 1e6 +
        // 50 shows.
        Assert.Equal(50d, Play.Reader.GetCurrentCash().Value);
        Assert.Equal(0, Play.Reader.GetBuildingLevel(0));
        Assert.Equal(BookmarkType.Buildings, UnityEngine.Object.FindObjectOfType<BookmarkScreen>().BookmarkType);
        // The offer shows 4, a fifth of the 20 engineers, and the watched video adds it: 20 + 4 =
        // 24.
        Assert.Contains("\n4 \n", Play.Show());

        Play.Tap("ResetOfferVideo");
        Assert.Equal(24d, Play.Reader.GetCurrentEngineersCount());
        // A watched video closes the offer, so its No button is gone.
        Assert.False(Play.CanTap("ResetOfferNo"));
    }

    /// <summary>
    /// No reset while it would give no engineers; No keeps the run; a skipped offer video adds
    /// nothing and leaves the offer open.
    /// </summary>
    [Fact]
    public void ResetNeedsEngineersToGainNoKeepsTheRunAndASkippedOfferVideoAddsNothing()
    {
        Play.StartWithoutTutorial();
        Play.Tap("EngineersTab");
        // With no cash earned, a reset would give no engineers, so the button cannot be tapped.
        Assert.False(Play.CanTap("ResetButton"));

        Session.Give(1e6);
        Play.Tap("ResetButton");
        Play.Tap("ResetNo");
        Assert.False(Play.CanTap("ResetYes"));
        // No leaves the run as it was: the given 1e6 plus the 50 starting cash.
        Assert.Equal(1e6 + 50, Play.Reader.GetCurrentCash().Value);

        Play.Tap("ResetButton");
        Play.Tap("ResetYes");
        AdAdapter.Instance.NextVideoWatched = false;
        Play.Tap("ResetOfferVideo");
        // After the skipped video the offer is still open, and No closes it with the 20 engineers
        // unchanged.
        Assert.True(Play.CanTap("ResetOfferNo"));
        Play.Tap("ResetOfferNo");
        Assert.Equal(20d, Play.Reader.GetCurrentEngineersCount());
        Assert.False(Play.CanTap("ResetOfferVideo"));
    }

    [Fact]
    public void ComebackPopupShowsWhatTheCatchUpPaidAndAWatchedVideoDoublesIt()
    {
        string folder = Play.StartWithoutTutorial();
        Session.BuyKite();
        // LastIncomeTime is moved back one hour, so the start catches up an hour of the kite's
        // income.
        Session.Restart(folder, awayMinutes: 60);

        // One hour pays 18000, which the popup shows as 18 K with the time split into hours and
        // minutes.
        Assert.Equal(18000d, Play.Reader.GetCurrentCash().Value);
        string screen = Play.Show();
        Assert.Contains("HOURS=1 MINUTES=0", screen);
        Assert.Contains("INCOME=18 K", screen);

        AdAdapter.Instance.NextVideoWatched = false;
        Play.Tap("ComebackDoubleVideo");
        // An unwatched video leaves the cash alone and the popup open for another try.
        Assert.Equal(18000d, Play.Reader.GetCurrentCash().Value);

        Play.Tap("ComebackDoubleVideo");
        Assert.Equal(36000d, Play.Reader.GetCurrentCash().Value);
        // After the doubling, the popup is closed.
        Assert.False(Play.CanTap("ComebackClose"));
    }

    /// <summary>
    /// Ten minutes or less away is caught up without the popup; an absence that earned nothing
    /// shows none either.
    /// </summary>
    [Theory]
    [InlineData(9, true, 2700d)]
    [InlineData(11, false, 50d)]
    public void ComebackPopupStaysClosedForShortAbsencesAndForNothingEarned(int minutes, bool buyKite, double cash)
    {
        string folder = Play.StartWithoutTutorial();
        if (buyKite)
        {
            Session.BuyKite();
        }
        Session.Restart(folder, awayMinutes: minutes);

        // Nine minutes with the kite pays 2700, nine sixtieths of the hour's 18000. Eleven minutes
        // with nothing bought leaves only the 50 starting cash. Neither case opens the popup.
        Assert.Equal(cash, Play.Reader.GetCurrentCash().Value);
        Assert.False(Play.CanTap("ComebackClose"));
    }

    [Fact]
    public void QuitAndRestartKeepCashLevelsAndTheMultiBuyChoice()
    {
        string folder = Play.StartWithoutTutorial();
        Session.BuyKite();
        Session.Give(123456);
        // The second BuyButton buys the second building. Multi-buy then set to x10 lifts the first
        // building from level 1 to 11, as asserted below.
        Play.Tap("BuyButton", 2);
        Play.Tap("StoryNoteClose");
        Play.Tap("MultiBuyButton");
        Play.Tap("BuyButton");
        double cash = Play.Reader.GetCurrentCash().Value;
        int[] levels = { Play.Reader.GetBuildingLevel(0), Play.Reader.GetBuildingLevel(1) };

        // No clock is moved back, so no catch-up income changes the cash that is compared.
        Session.Restart(folder);

        Assert.Equal(cash, Play.Reader.GetCurrentCash().Value);
        Assert.Equal(levels, new[] { Play.Reader.GetBuildingLevel(0), Play.Reader.GetBuildingLevel(1) });
        Assert.Equal(11, levels[0]);
        Assert.Contains("Multiplier: x10", Play.Show());
    }
}
