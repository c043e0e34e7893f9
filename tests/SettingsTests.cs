/*
 * Checks the settings popup: the music and sound switches, kept in DeviceData and shown again
 * after a restart; the link buttons, which print their URL to Console.Out; the user ID button,
 * which copies IDs to UniClipboard; and closing the popup.
 */
using System;
using System.IO;
using Xunit;

public class SettingsTests
{
    [Theory]
    [InlineData("Music")]
    [InlineData("Sounds")]
    public void SwitchIsStoredOnTheDeviceAndShownAfterARestart(string name)
    {
        string folder = Play.StartWithoutTutorial();
        Play.Tap("SettingsButton");
        Play.Tap(name + "Button");

        // One tap turns the switch off. Music reads DeviceData.Music and Sounds reads
        // DeviceData.SFX.
        Assert.False(name == "Music" ? DeviceData.Music : DeviceData.SFX);
        Assert.Contains(name + "Off: ", Play.Show());
        Assert.DoesNotContain(name + "On: ", Play.Show());

        // Quitting and starting again in the same folder shows that the off state was saved.
        Play.Quit();
        Play.Start(folder);
        Play.Tap("SettingsButton");
        Assert.Contains(name + "Off: ", Play.Show());
        Play.Tap(name + "Button");
        Assert.True(name == "Music" ? DeviceData.Music : DeviceData.SFX);
        Assert.Contains(name + "On: ", Play.Show());
    }

    [Theory]
    [InlineData("PrivacyPolicyButton")]
    [InlineData("TermsOfServiceButton")]
    public void LinkButtonOpensItsUrl(string button)
    {
        Play.StartWithoutTutorial();
        Play.Tap("SettingsButton");
        // Console.Out is captured and restored in finally, even if the tap throws.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Play.Tap(button);
        }
        finally
        {
            Console.SetOut(console);
        }

        string url = button == "PrivacyPolicyButton" ? RV.RV.PrivacyPolicyUrl : RV.RV.TermsOfServiceUrl;
        // The URL must be followed by the line ending, so a URL with extra text after it fails.
        Assert.Contains("Open URL: " + url + Environment.NewLine, output.ToString());
    }

    [Fact]
    public void UserIDButtonCopiesTheShownUserIDAndTheDeviceID()
    {
        Play.StartWithoutTutorial();
        Play.Tap("SettingsButton");
        Play.Tap("UserIDButton");

        string userID = CommonMethods.GetUserID();
        Assert.Contains("USER_ID=" + userID, Play.Show());
        // The clipboard holds both IDs on two lines joined by Environment.NewLine.
        Assert.Equal($"user id: {userID}{Environment.NewLine}device id: {CommonMethods.GetDeviceID()}", UniClipboard.Text);
    }

    [Fact]
    public void CloseHidesTheSettingsAndLeavesNoPopupActive()
    {
        Play.StartWithoutTutorial();
        Play.Tap("SettingsButton");
        Assert.True(PopupManager.Instance.IsAnyPopUpActive);

        Play.Tap("SettingsCloseButton");

        Assert.False(Play.CanTap("MusicButton"));
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);
    }
}
