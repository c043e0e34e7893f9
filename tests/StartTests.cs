/*
 * Drives a fresh start through the EULA and welcome screens by tapping named controls. Each button
 * becomes tappable only after the previous screen is accepted, and the test then checks the
 * starting world state.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstRunShowsEulaThenWelcomeThenWorldZeroWithStartCash()
    {
        Play.Start();
        Assert.True(Play.CanTap("EulaAccept"));
        Assert.False(Play.CanTap("WelcomeBegin"));

        Play.Tap("EulaAccept");
        Play.Frames(2);
        Assert.True(Play.CanTap("WelcomeBegin"));

        Play.Tap("WelcomeBegin");
        Play.Frames(2);
        Assert.Equal(50d, Play.Reader.GetCurrentCash().Value);
        Assert.Equal(0, CachedPlayerData.WorldID);
        // Ten building visuals are expected in world zero.
        Assert.Equal(10, UnityEngine.Object.FindObjectsOfType<BuildingVisualItem>().Length);
    }
}
