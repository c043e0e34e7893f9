/*
 * Stores game-wide tuning values in a Unity asset, covering display templates, building limits,
 * income, engineers, speed-up and fortune-wheel bonuses, pop-up timing and reset offers. Every
 * value sits in a serialized private field behind a read-only property, so other code can read but
 * not reassign it at run time. The constructor fills in defaults, which Unity replaces with the
 * asset's saved values when it deserializes an existing asset.
 */
using System.Collections.Generic;

using UnityEngine;

public class CommonSettings : ScriptableObject
{
    /// <summary>
    /// Rich-text snippets with a size tag and sprite index 0; each begins with a space so it stays
    /// apart from the text it follows.
    /// </summary>
    [SerializeField] private string coinIconTemplate;
    [SerializeField] private string premiumCashIconTemplate;
    [SerializeField] private string statsCoinTemplate;
    /// <summary>
    /// The top entry of buildingsIncomeSpeedBoostsLevels, 950, lies below this default cap of 999.
    /// </summary>
    [SerializeField] private int maxBuildingLevel;
    [SerializeField] private int upgradesListCount;
    [SerializeField] private double incomeTimeCap;
    [SerializeField] private double startCash;
    [SerializeField] private double bonusPerEngineer;
    [SerializeField] private int buildingsAmount;
    [SerializeField] private int lastWorldID;
    [SerializeField] private int speedUpMultiplier;
    [SerializeField] private double speedUpBonusTime;
    [SerializeField] private double speedUpPopUpTimeBetween;
    [SerializeField] private double speedUpPopUpTimeAfterInstall;
    [SerializeField] private double speedUpButtonShowDuration;
    [SerializeField] private int fortuneWheelBonusTimeHours;
    [SerializeField] private int fortuneWheelMaxHours;
    [SerializeField] private double upgradeMultiplier;
    [SerializeField] private List<int> buildingsIncomeSpeedBoostsLevels;
    [SerializeField] private int speedUpWelcomeDelay;
    [SerializeField] private double recommendedEngineersPercentToReset;
    [SerializeField] private double delayBetweenActionAnimations;
    /// <summary>
    /// A float, like resetOfferDelayAfterWorldReset, while most other timings are doubles.
    /// </summary>
    [SerializeField] private float delayBetweenRateUsPopups;
    [SerializeField] private IdleSpaceUI.BookmarkType defaultBookmark;
    [SerializeField] private int miniPreviewSize;
    [SerializeField] private double resetOfferEngineersBonusMultiplier;
    [SerializeField] private float resetOfferDelayAfterWorldReset;

    /// <summary>
    /// Runs when Unity creates the object, before serialized data is applied, so these values only
    /// show in a newly created asset or for fields the asset has never saved.
    /// </summary>
    public CommonSettings()
    {
        coinIconTemplate = " <size=28><sprite=0></size>";
        premiumCashIconTemplate = " <sprite=0>";
        statsCoinTemplate = " <size=33><sprite=0></size>";
        maxBuildingLevel = 999;
        upgradesListCount = 5;
        // Cycle times up to this many seconds show income per second.
        incomeTimeCap = 0.33;
        startCash = 50;
        // Stored as a fraction, so 0.05 reads as 5 percent.
        bonusPerEngineer = 0.05;
        // With world IDs running from 0 to lastWorldID (5), 60 equals six worlds of ten IDs each
        // under the worldID * 10 + index numbering of BuildingsEconomyDB.
        buildingsAmount = 60;
        lastWorldID = 5;
        speedUpMultiplier = 30;
        speedUpBonusTime = 1;
        speedUpPopUpTimeBetween = 1;
        speedUpPopUpTimeAfterInstall = 1;
        speedUpButtonShowDuration = 1;
        fortuneWheelBonusTimeHours = 4;
        // At these defaults 12 is three times the 4-hour bonus.
        fortuneWheelMaxHours = 12;
        upgradeMultiplier = 0.5;
        // Ascending levels, spaced 50 apart from 500 upward with wider gaps below; the property
        // hands out this same list object, so a caller that modifies it modifies the settings.
        buildingsIncomeSpeedBoostsLevels = new List<int> { 25, 50, 100, 150, 200, 300, 400, 500, 550, 600, 650, 700, 750, 800, 850, 900, 950 };
        speedUpWelcomeDelay = 11;
        recommendedEngineersPercentToReset = 0.25;
        delayBetweenActionAnimations = 5;
        delayBetweenRateUsPopups = 60;
        defaultBookmark = IdleSpaceUI.BookmarkType.Buildings;
        miniPreviewSize = 256;
        resetOfferEngineersBonusMultiplier = 0.2;
        resetOfferDelayAfterWorldReset = 1.5f;
    }

    /// <summary>
    /// Exposes the field coinIconTemplate under the name CashIconTemplate.
    /// </summary>
    public string CashIconTemplate
    {
        get { return coinIconTemplate; }
    }

    public string PremiumCashIconTemplate
    {
        get { return premiumCashIconTemplate; }
    }

    public string StatsCoinTemplate
    {
        get { return statsCoinTemplate; }
    }

    public int MaxBuildingLevel
    {
        get
        {
            return maxBuildingLevel;
        }
    }

    public int UpgradesListCount
    {
        get
        {
            return upgradesListCount;
        }
    }

    public double IncomeTimeCap
    {
        get
        {
            return incomeTimeCap;
        }
    }

    public double StartCash
    {
        get
        {
            return startCash;
        }
    }

    public double BonusPerEngineer
    {
        get
        {
            return bonusPerEngineer;
        }
    }

    public int BuildingsAmount
    {
        get
        {
            return buildingsAmount;
        }
    }

    public int LastWorldID
    {
        get
        {
            return lastWorldID;
        }
    }

    public int SpeedUpMultiplier
    {
        get
        {
            return speedUpMultiplier;
        }
    }

    public double SpeedUpBonusTime
    {
        get { return speedUpBonusTime; }
    }

    public int FortuneWheelBonusTimeHours
    {
        get
        {
            return fortuneWheelBonusTimeHours;
        }
    }

    public int FortuneWheelMaxHours
    {
        get
        {
            return fortuneWheelMaxHours;
        }
    }

    public double UpgradeMultiplier
    {
        get { return upgradeMultiplier; }
    }

    public List<int> BuildingsIncomeSpeedBoostsLevels
    {
        get { return buildingsIncomeSpeedBoostsLevels; }
    }

    public int SpeedUpWelcomeDelay
    {
        get { return speedUpWelcomeDelay; }
    }

    public double RecommendedEngineersPercentToReset
    {
        get { return recommendedEngineersPercentToReset; }
    }

    public double DelayBetweenActionAnimations
    {
        get { return delayBetweenActionAnimations; }
    }

    /// <summary>
    /// Returns speedUpPopUpTimeBetween, an interval between pop-ups rather than a rate, despite the
    /// property's name.
    /// </summary>
    public double SpeedUpPopUpFrequency
    {
        get { return speedUpPopUpTimeBetween; }
    }

    public double SpeedUpPopUpTimeAfterInstall
    {
        get { return speedUpPopUpTimeAfterInstall; }
    }

    public float DelayBetweenRateUsPopups
    {
        get { return delayBetweenRateUsPopups; }
    }

    public double SpeedUpButtonShowDuration
    {
        get { return speedUpButtonShowDuration; }
    }

    public IdleSpaceUI.BookmarkType DefaultBookmark
    {
        get { return defaultBookmark; }
    }

    public int MiniPreviewSize
    {
        get { return miniPreviewSize; }
    }

    public double ResetOfferEngineersBonusMultiplier
    {
        get { return resetOfferEngineersBonusMultiplier; }
    }

    public float ResetOfferDelayAfterWorldReset
    {
        get { return resetOfferDelayAfterWorldReset; }
    }
}
