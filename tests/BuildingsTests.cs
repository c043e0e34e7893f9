/*
 * UI-level tests that start a first run with the tutorial skipped, tap buttons by name and run
 * frames, then check the result both through the core's reader and through the screen text from
 * Play.Show. Era changes get 20 frames before anything is checked, so the world switch has
 * finished. Lines picks the screen lines that start with a given prefix, such as a tappable
 * button's "[Name]" or a label.
 */
using System.Linq;
using CrimsonPlugins;
using Xunit;

public class BuildingsTests
{
    [Fact]
    public void BuyButtonBuysTheFirstBuildingForFifty()
    {
        Play.StartWithoutTutorial();
        // At the start exactly one buy button can be tapped.
        Assert.Single(Lines("[BuyButton]"));

        Play.Tap("BuyButton");

        Assert.Equal(1, Play.Reader.GetBuildingLevel(0));
        // The starting 50 pays for exactly the first level, so nothing is left and the next buy
        // cannot be tapped.
        Assert.Equal(0d, Play.Reader.GetCurrentCash().Value);
        string screen = Play.Show();
        Assert.Contains("Level: 1", screen);
        Assert.Contains("Label: Upgrades/upgrade", screen);
        Assert.False(Play.CanTap("BuyButton"));

        // An upgrade that the cash does not cover changes neither the card nor the popups.
        Play.Tap("StoryNoteClose");
        // The second card's handler is called directly, bypassing any button, so the check rests
        // on the handler's own cash test.
        BuildingVisualItem second = UnityEngine.Object.FindObjectsOfType<BuildingVisualItem>().Single(card => card.BuildingID == 1);
        second.OnUpgradeButton();
        Assert.Equal(0, second.BuildingLevel);
        Assert.Equal(0, Play.Reader.GetBuildingLevel(1));
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);
    }

    [Fact]
    public void MultiBuyCyclesThroughItsMultipliersAndABuyTakesThatManyLevels()
    {
        Play.StartWithoutTutorial();
        Play.Tap("MultiBuyButton");
        Assert.Contains("Multiplier: x10", Play.Show());
        Assert.False(Play.CanTap("BuyButton"));

        // Together with the starting 50, this leaves cash equal to the price of ten levels of
        // building 0, so the buy ends at exactly 0.
        Session.Give(Play.Reader.GetBuildingUpgradeCost(0, 10).Value - 50);
        Play.Tap("BuyButton");
        Assert.Equal(10, Play.Reader.GetBuildingLevel(0));
        Assert.Equal(0d, Play.Reader.GetCurrentCash().Value);
        // After ten levels, the income line shows 100 and nothing after the number.
        Assert.Equal("Income: 100 ", Lines("Income:")[0]);

        // After x10, the cycle continues x25, x50 and then wraps back to x1.
        foreach (string next in new[] { "x25", "x50", "x1" })
        {
            Play.Tap("MultiBuyButton");
            Assert.Contains("Multiplier: " + next, Lines("Multiplier:"));
        }
    }

    /// <summary>
    /// Advancing needs the full price in hand; the new world's buildings and price replace the old.
    /// </summary>
    [Fact]
    public void NextEraButtonAdvancesToTheNextWorldWhenTheCashCoversItsPrice()
    {
        Play.StartWithoutTutorial();
        // With the starting 50, cash is 1e6 - 1, one short of the price, so the button cannot be
        // tapped; the extra 1 below makes it exact.
        Session.Give(1e6 - 51);
        Assert.False(Play.CanTap("NextEraButton"));

        Session.Give(1);
        Play.Tap("NextEraButton");
        Play.Frames(20);

        Assert.Equal(1, Play.Reader.GetCurrentWorldID());
        string screen = Play.Show();
        Assert.Contains("Name: Planes_Names/trainer", screen);
        Assert.DoesNotContain("Planes_Names/kite", screen);
        // The price shown is now world 1's price.
        Assert.Contains("Price: 1 B", screen);
    }

    [Fact]
    public void JumpNowAdvancesForHalfThePriceOnlyAfterAWatchedVideo()
    {
        Play.StartWithoutTutorial();
        // With the starting 50, cash is 5e5, half of the 1e6 price: too little for the next-era
        // button.
        Session.Give(5e5 - 50);
        Assert.False(Play.CanTap("NextEraButton"));

        // With the next video marked unwatched, the jump does not advance; the second tap, made
        // without setting the flag again, does.
        AdAdapter.Instance.NextVideoWatched = false;
        Play.Tap("JumpNowButton");
        Play.Frames(20);
        Assert.Equal(0, Play.Reader.GetCurrentWorldID());

        Play.Tap("JumpNowButton");
        Play.Frames(20);
        Assert.Equal(1, Play.Reader.GetCurrentWorldID());
    }

    /// <summary>
    /// Worlds from 4 on are not playable yet: both era buttons of world 3 show the coming-soon
    /// popup with the next world's name instead.
    /// </summary>
    [Fact]
    public void EraButtonsOfWorldThreeShowComingSoonInsteadOfAdvancing()
    {
        Play.StartWithoutTutorial();
        // Enough cash for the three advances from world 0 to world 3.
        Session.Give(2e15);
        for (int i = 0; i < 3; i++)
        {
            Play.Tap("NextEraButton");
            Play.Frames(20);
        }
        Assert.Equal(3, Play.Reader.GetCurrentWorldID());

        foreach (string button in new[] { "NextEraButton", "JumpNowButton" })
        {
            Play.Tap(button);
            Play.Frames(20);
            // The popup names the world after world 3 and the world stays 3; closing it lets the
            // other button be checked the same way.
            Assert.Contains("ComingSoonTitle: Worlds/space_era", Play.Show());
            Assert.Equal(3, Play.Reader.GetCurrentWorldID());
            Play.Tap("ComingSoonClose");
        }
    }

    [Fact]
    public void ThemedItemsShowTheCurrentWorldAndAreReThemedInTheNextWorld()
    {
        Play.StartWithoutTutorial();
        // TitleShadow names the current world, and Title names the next one.
        Assert.Contains("TitleShadow: Worlds/pioneer_era", Play.Show());
        Assert.Contains("Title: Worlds/propeller_era", Play.Show());
        Play.Tap("ResearchTab");
        string bonus = Lines("Bonus:")[0];
        // The bonus reads +50% between two colour tags whose hex colour values the pattern does
        // not fix.
        Assert.Matches("^Bonus: <color=#[0-9A-F]{6}FF>\\+ 50<color=#[0-9A-F]{6}FF>%$", bonus);
        Play.Tap("BuildingsTab");

        Session.Give(1e6);
        Play.Tap("NextEraButton");
        Play.Frames(20);

        string screen = Play.Show();
        Assert.Contains("TitleShadow: Worlds/propeller_era", screen);
        Assert.Contains("Title: Worlds/jet_era", screen);
        Assert.DoesNotContain("pioneer_era", screen);
        Play.Tap("ResearchTab");
        // In world 1 the bonus line differs from world 0's, in its colours or its value.
        Assert.NotEqual(bonus, Lines("Bonus:")[0]);
    }

    private static string[] Lines(string start)
    {
        // Lines are split on \n and a trailing \r is trimmed, so prefixes match on either line
        // ending.
        return Play.Show().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(start)).ToArray();
    }
}
