/*
 * Holds game-wide state in static fields that any script can read or change, plus helpers for the
 * remove-ads purchase. The static values last only for the running session and keep their values
 * across scene loads, while DisableAds also writes PlayerPrefs so its effect survives a restart.
 */
using UnityEngine;

public enum GameMode 
{
   CareerMode
}

public static class GameConstants
{

    public static bool isGameOver = false;
    public static bool isGamePaused = false;
    public static bool isMissionFailed = false;
	public static bool isCrashed = false;
    public static bool isShowingObjective = false;
    public static int totalCoins = 0;
    public static int gamePlayCount = 0;
	public static int mm =0;
    
	public static int ss = 20;

	public static int totalCash = 0;

    public static int totalLevels = 15;
    public static int levelNo = 0;

    public static bool purchasingWeapon = false;

    public static string remove_Ads_Preference_Tag = "showAds";
    public static string string_Tag_For_InApp_Remove_Ads_Preference = "shark.revenge.attack.removeads";

    public static bool isFirstRun = true;
    public static bool isFirstTime = true;
    public static bool isAdsEnabled = true;

    public static GameMode CurrentGameMode = GameMode.CareerMode;

    public static bool isRestoreButtonDisabled()
    {
        // True only when both "removeads" and "unlocked" are stored as 1; a missing key reads as
        // 0, giving false.
        return PlayerPrefs.GetInt("removeads") == 1 && PlayerPrefs.GetInt("unlocked") == 1;
    }

    public static void DisableAds()
    {       
        // Writes two keys: "removeads" for isRestoreButtonDisabled and the showAds key that scenes
        // check before showing ads.
        PlayerPrefs.SetInt("removeads", 1);
        PlayerPrefs.SetInt(remove_Ads_Preference_Tag, 1);
        // Saving at once keeps the purchase even if the app quits before PlayerPrefs would
        // otherwise be written.
        PlayerPrefs.Save();
        isAdsEnabled = false;
    }
    
   


    /// <summary>
    /// Clears only per-round flags and coins; timers, cash, level and ad settings keep their
    /// values.
    /// </summary>
    public static void Reset()
    {
        isGameOver = false;
        isCrashed = false;
        isGamePaused = false;
        isMissionFailed = false;
        totalCoins = 0;
    }
}
