/*
 * Checks how remote values reach the game and how RVData converts them. RemoteConfig points
 * REMOTE_CONFIG_FILE at a temporary JSON file for one using block. The game is started, and the
 * tests read the shop text, RVPlugin.Instance.IsRemoteConfig and the RVConfig.dat cache in the
 * persistent data path. The conversion tests fix the fallback order: the value, then the default,
 * then zero or false. One test clears RVConfig's static import state by reflection, so that a
 * second start in the same folder must read the cached file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using RV;
using Xunit;

/// <summary>
/// Points REMOTE_CONFIG_FILE at a new file holding the JSON (or unsets it for null) until disposed.
/// </summary>
internal sealed class RemoteConfig : IDisposable
{
    private const string Variable = "REMOTE_CONFIG_FILE";
    /// <summary>
    /// The field initializer runs before the constructor body, so this holds the value from before
    /// the change, and Dispose puts it back.
    /// </summary>
    private readonly string previous = Environment.GetEnvironmentVariable(Variable);

    public RemoteConfig(string json)
    {
        string file = null;
        if (json != null)
        {
            // GetTempFileName creates an empty file, which the JSON then overwrites.
            file = Path.GetTempFileName();
            File.WriteAllText(file, json);
        }
        // A null path unsets the variable, and the tests use this for a start whose fetch gets no
        // config.
        Environment.SetEnvironmentVariable(Variable, file);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(Variable, previous);
    }
}

public class RemoteValuesTests
{
    internal static string OpenShop()
    {
        Play.StartWithoutTutorial();
        Play.Tap("ShopTab");
        return Play.Show();
    }

    private static string CacheFile => Path.Combine(UnityEngine.Application.persistentDataPath, "RVConfig.dat");

    [Fact]
    public void ConfigFileValuesReachTheShopAndAreCached()
    {
        // These three values replace the shop's PocketBooster cost, the gems-stack bonus and the
        // time skipper's days, and the shop text must show them.
        using (new RemoteConfig("""{"PremiumProduct_PocketBooster":"450","PremiumCashToAdd_GemsStack":"25","TimeSkipperDaysToSkip":"3"}"""))
        {
            string shop = OpenShop();
            Assert.Contains("Cost: 450", shop);
            Assert.Contains("BONUS_GEMS=25", shop);
            Assert.Contains("SKIPPER_TIME=3", shop);
            Assert.True(RVPlugin.Instance.IsRemoteConfig);
            Assert.True(File.Exists(CacheFile));
        }
    }

    [Fact]
    public void WithoutConfigFileDefaultsApplyAndNothingIsCached()
    {
        // A first start imports a config. The start below, with the variable unset, must show the
        // defaults 600, 10 and 7 and find no cache file.
        using (new RemoteConfig("""{"PremiumProduct_PocketBooster":"450"}"""))
        {
            Play.Start();
        }
        using (new RemoteConfig(null))
        {
            string shop = OpenShop();
            Assert.Contains("Cost: 600", shop);
            Assert.Contains("BONUS_GEMS=10", shop);
            Assert.Contains("SKIPPER_TIME=7", shop);
            Assert.False(RVPlugin.Instance.IsRemoteConfig);
            Assert.False(File.Exists(CacheFile));
        }
    }

    [Fact]
    public void CacheFileIsImportedOnALaterStartWhoseFetchFails()
    {
        string folder = Play.NewDataFolder();
        using (new RemoteConfig("""{"TimeSkipperDaysToSkip":"3"}"""))
        {
            Play.Start(folder);
        }

        // As in a new process: nothing imported yet.
        typeof(RVConfig).GetField("isImported", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // Both static fields are cleared so the next start cannot reuse values still held in
        // memory.
        typeof(RVConfig).GetField("cachedConfig", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Dictionary<string, string>());
        using (new RemoteConfig(null))
        {
            Play.Start(folder);
            Assert.False(RVPlugin.Instance.IsRemoteConfig);
            // The 3 comes from the cache written by the first start in this folder. The 30 is the
            // accelerator's default, because the cache held no value for it.
            Assert.Equal(3, RV.RV.TimeSkipperDaysToSkip);
            Assert.Equal(30, RV.RV.ClockAcceleratorMinutesToSkip);
        }
    }

    [Theory]
    [InlineData("12", "5", 12)]
    [InlineData("x", "5", 5)]
    [InlineData("x", "y", 0)]
    [InlineData(null, "7", 7)]
    [InlineData("3000000000", "1", -1294967296)]
    public void IntFallsBackToTheDefaultThenZero(string value, string defaultValue, int expected)
    {
        // "x" falls back to the default, and two bad strings give 0. "3000000000" is over
        // int.MaxValue and comes out as 3000000000 − 4294967296 = −1294967296.
        Assert.Equal(expected, (int)new RVData(value, defaultValue));
    }

    [Theory]
    [InlineData("TRUE", "false", true)]
    [InlineData("yes", "true", true)]
    [InlineData("yes", "no", false)]
    public void BoolFallsBackToTheDefaultThenFalse(string value, string defaultValue, bool expected)
    {
        // "TRUE" is read without regard to case. "yes" is not a bool, so the default is used, and
        // when both are bad the result is false.
        Assert.Equal(expected, (bool)new RVData(value, defaultValue));
    }

    [Fact]
    public void FloatParsesAndEmptyStringTakesTheDefault()
    {
        using (new DeviceCulture("de-DE"))
        {
            // Under German culture "1.5" still reads as 1.5, so the parse does not follow the
            // device culture. "1,5x" does not parse and takes the default 2.5.
            Assert.Equal(1.5f, (float)new RVData("1.5", "2"));
            Assert.Equal(2.5f, (float)new RVData("1,5x", "2.5"));
        }
        // For strings, an empty value counts as missing and the default is returned.
        Assert.Equal("dflt", (string)new RVData("", "dflt"));
    }

    [Theory]
    [InlineData("10;;20;", "10,20")]
    [InlineData("10;x;30", "10")]
    [InlineData(null, "86400,260000,604800,1209600,2592000")]
    public void NotificationSecondsSkipEmptyEntriesAndStopAtABadOne(string value, string expected)
    {
        // The $$ raw string puts the value into the JSON through {{value}}. A null row writes an
        // empty object, so the five-value default list is expected. Empty entries between
        // semicolons are skipped, and a bad entry ends the list, so "10;x;30" keeps only 10.
        using (new RemoteConfig(value == null ? "{}" : $$"""{"LocalNotificationSeconds":"{{value}}"}"""))
        {
            Play.Start();
            Assert.Equal(expected, string.Join(",", RV.RV.LocalNotificationSeconds));
        }
    }
}
