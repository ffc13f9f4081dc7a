/*
 * Holds a fixed set of string labels as public static fields: two currency names, level events for
 * campaign, quick game and survival modes, an interstitial ad event, in-app purchase outcome
 * events and a game-opening event. Nothing here reads or sends them; callers refer to these fields
 * instead of repeating the literals.
 */
using GoogleAnalytics;


public class GAEvents
{

    /// <summary>
    /// These fields are static but neither readonly nor const, so any assignment changes the value
    /// that every later reader sees.
    /// </summary>
    public static string BILLS_CURRENCY = "BILLS";
    public static string GEMS_CURRENCY = "GEMS";

    public static string CAMPAIGN_LEVEL_PURCHASED = "CampaignLevelPurchased";
    public static string SURVIVAL_LEVEL_PURCHASED = "SurvivalLevelPurchased";

    public static string CAMPAIGN_LEVEL_UNLOCKED = "CampaignLevelUnlocked";
    public static string CAMPAIGN_LEVEL_COMPLETED = "CampaignLevelCompleted";
    public static string CAMPAIGN_LEVEL_GAMEOVERS = "CampaignLevelGameOvers";

    public static string CAMPAIGN_LEVEL_PLAYED = "CampaignLevelPlayed";
    public static string QUICKGAME_LEVEL_PLAYED = "QuickGameLevelTimesPlayed";
    public static string SURVIVAL_LEVEL_PLAYED = "SurvivalLevelPlayed";

    public static string CAMPAIGN_LEVEL_OPENED = "CampaignLevelOpened";
    public static string QUICKGAME_LEVEL_OPENED = "QuickGameLevelOpened";
    public static string SURVIVAL_LEVEL_OPENED = "SurvivalLevelOpened";

    public static string CAMPAIGN_LEVEL_TIMES_COMPLETED = "CampaignLevelTimesCompleted";


    public static string INTERSTITIAL_AD_SHOWN_AT_GO = "InterstitialAdShownAtGameOver";


    public static string INAPP_WIN_OPEN = "InAppWinOpen";
    public static string INAPP_ITEM_PURCHASED = "InAppItemPurchased";
    public static string INAPP_ITEM_PURCHASE_FAILED = "InAppItemPurchaseFailed";
    public static string INAPP_ITEM_PURCHASE_CANCELED = "InAppItemPurchaseCanceled";
    public static string INAPP_PURCHASES_RESTORED = "InAppPurchasesRestored";
    public static string INAPP_PURCHASES_NO_RESTORED = "InAppPurchasesNoRestored";
    public static string GAME_OPENING = "GameOpening";



    /// <summary>
    /// Instances carry no state, since every member is static.
    /// </summary>
    public GAEvents()
    {
    }
}
