/*
 * Builds localization term keys. Fixed keys are held as static strings grouped by screen. The Get
 * methods join a category prefix to a name run through Format, so callers can pass display-style
 * names such as a plane or world name directly. GetUpgradeNameTerm adds a level suffix to every
 * upgrade name except the income boost.
 */
using UnityEngine;
using I2.Loc;

public static class TermManager
{
	public static string ComebackPopupFirstText1DHM = "Comeback_Popup/first_text_1_dhm";
	public static string ComebackPopupFirstText1HM = "Comeback_Popup/first_text_1_hm";
	public static string ComebackPopupFirstText1M = "Comeback_Popup/first_text_1_m";
	public static string ComebackPopupFirstText2 = "Comeback_Popup/first_text_2";
	public static string ComebackPopupFirstTitle = "Comeback_Popup/first_title";
	public static string ComebackPopupNextText1 = "Comeback_Popup/next_text_1";
	public static string ComebackPopupNextText2 = "Comeback_Popup/next_text_2";
	public static string ComebackPopupNextTitle = "Comeback_Popup/next_title";

	public static string AllVehicles = "Upgrades/all_vehicles";

	public static string BuyTerm = "Common/buy";
	public static string UpgradeTerm = "Upgrades/upgrade";

	public static string FortuneWheelSpinButtonExclamationMark = "Fortune_Wheel/spin";
	public static string FortuneWheelSpinButton = "Fortune_Wheel/spin_video";
	public static string FortuneWheelTimerHMS = "Fortune_Wheel/time_hms";
    public static string FortuneWheelTimerMS = "Fortune_Wheel/time_ms";
    public static string FortuneWheelTimerS = "Fortune_Wheel/time_s";
	public static string FortuneWheelAddBonusHours = "Fortune_Wheel/add";

	public static string PurchaseSuccessTitle = "Shop/purchase_success_title";
	public static string PurchaseSuccessText1 = "Shop/purchase_success_text1";
	public static string PurchaseFailedTitle = "Shop/purchase_failed_title";
	public static string PurchaseFailedText1 = "Shop/purchase_failed_text1";

	public static string IapWallet = "Shop/wallet";
	public static string IapBackpack = "Shop/backpack";
	public static string IapTreasure = "Shop/treasure_chest";

	public static string PremiumSuccessTitle = "Shop/premium_success_title";
	public static string PremiumSuccessText1 = "Shop/premium_success_text1";

	public static string SpecialSuccessTitle = "Shop/special_success_title";
	public static string SpecialSuccessText1 = "Shop/special_success_text1";

	public static string SpecialDailyGift = "Shop/daily_gift";
	public static string SpecialGemsStack = "Shop/gems_stack";

	public static string PremiumClockAccelerator = "Shop/clock_accelerator";
	public static string PremiumPocketBooster = "Shop/pocket_booster";
	public static string PremiumExtraEngineers = "Shop/extra_engineers";
	public static string PremiumTimeSkipper = "Shop/time_skipper";

	public static string SpecialFailTitle = "Shop/special_fail_title";
	public static string SpecialFailText1 = "Shop/special_fail_text1";
	public static string SpecialFailText2 = "Shop/special_fail_text2";

	public static string DailyGiftAvailable = "Shop/daily_gift_desc_available";
	public static string DailyGiftNope = "Shop/daily_gift_desc_not_available";

	/// <summary>
	/// For example, "Sky Hopper" gives "Planes_Description/sky_hopper"; GetTitleTermFor applies the
	/// same formatting under the Planes_Names prefix.
	/// </summary>
	public static string GetDescTermFor(string planeName)
	{
		return "Planes_Description/" + Format(planeName);
	}

	public static string GetTitleTermFor(string planeName)
	{
		return "Planes_Names/" + Format(planeName);
	}

	/// <summary>
	/// The header uses this with the theme's world name, so the name must format to an existing
	/// Worlds key.
	/// </summary>
	public static string GetWorldTerm(string world)
	{
		return "Worlds/" + Format(world);
	}

	public static string GetScreenTitleTerm(string title)
	{
		return "Screens_Titles/" + Format(title);
	}

	/// <summary>
	/// For example, ("Speed", 3) gives "Upgrades/speed_3", while ("Income Boost", 3) passes the
	/// case-insensitive check and gives "Upgrades/income_boost" with no level.
	/// </summary>
	public static string GetUpgradeNameTerm(string name, int level)
	{
		if (name.Equals("income boost", System.StringComparison.InvariantCultureIgnoreCase))
		{
			return "Upgrades/" + Format(name);
		}
		return "Upgrades/" + Format(name) + "_" + level;
	}

    /// <summary>
    /// Spaces become underscores and apostrophes are removed before lowercasing, so "Pilot's Hut"
    /// becomes "pilots_hut". The key must not be null, because Replace is called on it directly.
    /// </summary>
    private static string Format(string key)
    {
        string formattedKey = key.Replace(" ", "_");
        formattedKey = formattedKey.Replace("'", string.Empty);
        // Lowercased without the device culture, so the key is the same on every device.
        formattedKey = formattedKey.ToLowerInvariant();
        return formattedKey;
    }
}
