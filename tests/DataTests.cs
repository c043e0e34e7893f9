/*
 * Tests of data helpers: the Vigenere cipher, the terms built from database names as they appear
 * on screen, the database suffixes, in-app granting and the in-app database lookups.
 */
using System;
using Xunit;

public class DataTests
{
    [Fact]
    public void VigenereEncodesAKnownValueAndRoundTripsPastByte255()
    {
        // A fixed input and key are checked against a fixed encoding; the second text checks a
        // round trip with a key shorter than the text.
        Assert.Equal("wrTDicOlw5Bk", VigenereCipher.Encode("Idle\u00ff", "key"));
        Assert.Equal("Idle\u00ff", VigenereCipher.Decode("wrTDicOlw5Bk", "key"));
        const string text = "ÿ~ wraps and repeats the key";
        Assert.Equal(text, VigenereCipher.Decode(VigenereCipher.Encode(text, "Kz"), "Kz"));
    }

    [Fact]
    public void ScreensShowTermsBuiltFromDatabaseNames()
    {
        Play.StartWithoutTutorial();
        string buildings = Play.Show();
        Assert.Contains("Name: Planes_Names/hot_air_balloon", buildings);
        Assert.Contains("Title: Worlds/pioneer_era", buildings);
        Assert.Contains("Title: Worlds/propeller_era", buildings);
        Play.Tap("ResearchTab");
        string research = Play.Show();
        Assert.Contains("Title: Screens_Titles/research", research);
        Assert.Contains("Name: Upgrades/better_engines_1", research);
    }

    [Fact]
    public void TermsAndSuffixesFollowTheirSpecialCases()
    {
        // Under Turkish culture, the terms still come out as income_boost and pilots_big_jet_3:
        // level 4 adds no number, level 3 adds _3, and the apostrophe is dropped.
        using (new DeviceCulture("tr-TR"))
        {
            Assert.Equal("Upgrades/income_boost", TermManager.GetUpgradeNameTerm("Income Boost", 4));
            Assert.Equal("Upgrades/pilots_big_jet_3", TermManager.GetUpgradeNameTerm("Pilot's Big Jet", 3));
        }
        // World 3 with variant 2 gives _World3_v1, while the call with true gives _v2.
        Assert.Equal("_World3_v1", Names.DBSuffix.GetWorldDBSuffix(3) + Names.DBSuffix.GetEconomyExperimentVariantDBSuffix(2));
        Assert.Equal("_v2", Names.DBSuffix.GetEconomyExperimentVariantDBSuffix(2, true));
    }

    [Fact]
    public void RestoringGrantsNothing()
    {
        Play.Start();
        // With the second argument true, the grant adds no premium cash and records no bought
        // in-app.
        InAppGranter.GrantInApp(InAppProduct.TreasureChest, true);
        Assert.Equal(0, Play.Reader.GetCurrentPremiumCash());
        Assert.Empty(StoredData.CloudData.BoughtInApps);
    }

    [Fact]
    public void InAppDBFindsByProductAndIdAndThrowsForAnUnknownId()
    {
        Assert.Equal(InAppProduct.TreasureChest, DBs.InAppDB.GetProductByID("treasure_chest"));
        Assert.Equal("backpack", DBs.InAppDB.GetProductID(InAppProduct.Backpack));
        Assert.Equal(9, DBs.InAppDB.GetInAppInfo(InAppProduct.TreasureChest).Price);
        // An unknown product id throws exactly System.Exception, as Assert.Throws requires.
        Assert.Throws<Exception>(() => DBs.InAppDB.GetProductByID("gold_bar"));
    }
}
