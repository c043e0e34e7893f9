/*
 * Exercises the first-run tutorial through the Play harness by tapping named controls, advancing
 * frames and checking the shown tutorial story, the saved part reached and the milestone lines in
 * Analytics.jsonl. Restart tests quit and start again from the same persistent data folder to
 * check that progress, locked tabs and logged events carry over. The last test checks that
 * skipping the tutorial unlocks every tab for good.
 */
using System.IO;
using System.Linq;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// The four main tabs that must stay untappable while the tutorial runs and become tappable
    /// once it is skipped.
    /// </summary>
    private static readonly string[] Tabs = { "ResearchTab", "WheelTab", "EngineersTab", "ShopTab" };

    [Fact]
    public void NewPlayerIsLedThroughTheFirstParts()
    {
        Play.StartFirstRun();
        Assert.All(Tabs, tab => Assert.False(Play.CanTap(tab)));
        Assert.False(Play.CanTap("TutorialIndicator"));

        // Every indicator tap in these tests comes after this same frame advance.
        Play.Frames(6, 1f);
        Play.Tap("TutorialIndicator");
        Assert.Contains("TutorialStory: Tutorial/BuyBuilding\n", Play.Show());
        Play.Tap("BuyButton");
        Assert.Equal(1, DeviceData.TutorialPartReached);

        Play.Tap("StoryNoteClose");
        // After the note is closed, time is skipped and the run ticked before the upgrade step is
        // expected to show.
        DebugMethods.SkipTime(1);
        Run.Tick();
        Play.Frames(6, 1f);
        Assert.Contains("TutorialStory: Tutorial/BuyBuildingUpgrade\n", Play.Show());
        Play.Tap("BuyButton");
        Assert.Equal(2, Play.Reader.GetBuildingLevel(0));
        Assert.Equal(2, DeviceData.TutorialPartReached);

        Play.Frames(6, 1f);
        Play.Tap("TutorialIndicator");
        Assert.Contains("TutorialStory: Tutorial/OpenResearchesTab\n", Play.Show());
        Play.Tap("ResearchTab");
        Assert.Contains("TutorialStory: Tutorial/BuyResearch\n", Play.Show());
        Play.Tap("BuyResearchButton");
        Assert.Equal(3, DeviceData.TutorialPartReached);
        // Once the research is bought, part 3 is reached and no tutorial story text remains.
        Assert.DoesNotContain("TutorialStory", Play.Show());

        // Only Milestones lines are compared, in order, against exact JSON strings built from the
        // action names, ending with the store step's start.
        string[] milestones = File.ReadAllLines(Path.Combine(UnityEngine.Application.persistentDataPath, "Analytics.jsonl"))
            .Where(line => line.Contains("\"Milestones\"")).ToArray();
        Assert.Equal(new[]
        {
            "TutorialBuyPlaneStarted", "TutorialBuyPlaneEnded", "TutorialUpgradePlaneStarted", "TutorialUpgradePlaneEnded",
            "TutorialResearchesStarted", "TutorialResearchesTabOpened", "TutorialResearchesEnded", "TutorialStoreStarted"
        }.Select(action => $"{{\"category\":\"Milestones\",\"action\":\"{action}\"}}"), milestones);
    }

    [Fact]
    public void RestartResumesThePartReachedWithTheTabsStillLocked()
    {
        Play.StartFirstRun();
        string folder = UnityEngine.Application.persistentDataPath;
        Play.Frames(6, 1f);
        Play.Tap("TutorialIndicator");
        Play.Tap("BuyButton");
        Play.Quit();

        Play.Start(folder);
        Assert.All(Tabs, tab => Assert.False(Play.CanTap(tab)));
        // MultiBuyButton is also expected to stay locked after the restart.
        Assert.False(Play.CanTap("MultiBuyButton"));
        string[] events = File.ReadAllLines(Path.Combine(folder, "Analytics.jsonl"));
        Assert.Single(events, line => line.Contains("\"TutorialBuyPlaneStarted\""));
        // The upgrade start is expected twice, so resuming the reached part logs its start again
        // while the finished buy step is not repeated.
        Assert.Equal(2, events.Count(line => line.Contains("\"TutorialUpgradePlaneStarted\"")));
        Play.Frames(6, 1f);
        Assert.Contains("TutorialStory: Tutorial/BuyBuildingUpgrade\n", Play.Show());
        Assert.False(Play.CanTap("TutorialIndicator"));
    }

    [Fact]
    public void AfterARestartOnTheResearchTabTheTutorialCanStillTapIt()
    {
        Play.StartFirstRun();
        string folder = UnityEngine.Application.persistentDataPath;
        Play.Frames(6, 1f);
        Play.Tap("TutorialIndicator");
        Play.Tap("BuyButton");
        Play.Tap("StoryNoteClose");
        DebugMethods.SkipTime(1);
        Run.Tick();
        Play.Frames(6, 1f);
        Play.Tap("BuyButton");
        Play.Frames(6, 1f);
        Play.Tap("TutorialIndicator");
        Play.Tap("ResearchTab");
        Play.Quit();

        Play.Start(folder);
        Play.Frames(8, 1f);
        Play.Tap("TutorialIndicator");
        Play.Tap("ResearchTab");
        Assert.Contains("TutorialStory: Tutorial/BuyResearch\n", Play.Show());
    }

    [Fact]
    public void SkipTutorialEndsItAndUnlocksEveryTab()
    {
        Play.StartFirstRun();
        Play.Frames(6, 1f);
        Play.Tap("SettingsButton");
        Play.Tap("SkipTutorialButton");

        Assert.True(DeviceData.TutorialCompleted);
        Assert.False(Tutorial.TutorialController.IsEnable);
        Assert.False(Play.CanTap("TutorialIndicator"));
        Assert.All(Tabs, tab => Assert.True(Play.CanTap(tab)));
        Play.Tap("SettingsButton");
        // Once the tutorial is skipped, settings no longer offer the skip button.
        Assert.False(Play.CanTap("SkipTutorialButton"));

        // Restarting from the same folder checks that the completed state is kept.
        Play.Quit();
        Play.Start(UnityEngine.Application.persistentDataPath);
        Play.Frames(12, 1f);
        Assert.False(Play.CanTap("TutorialIndicator"));
        Assert.All(Tabs, tab => Assert.True(Play.CanTap(tab)));
    }
}
