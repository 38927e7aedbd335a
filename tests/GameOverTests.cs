/*
 * Drives the end-of-level screen from the values a finished level leaves in PlayerPrefs, then
 * checks what it shows, what it writes back and where its buttons lead. PlayerPrefs are not
 * cleared between the opens inside one test, so state such as the rate prompt's builds up from one
 * Open to the next.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : Scene
{
    /// <summary>Opens the end-of-level screen with what a level leaves in PlayerPrefs.</summary>
    static void Open(string result, int level, int unlockedLevel)
    {
        PlayerPrefs.SetString("GameOver", result);
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("UnlockedLevel", unlockedLevel);
        // An Earning of 40 is what a completion adds to TotalEarning: in the first test 100
        // becomes 140.
        PlayerPrefs.SetInt("Earning", 40);
        PlayerPrefs.SetInt("scoreValue", 40);
        Engine.LoadScene("Game Over");
        Engine.Frame();
    }

    [Fact]
    public void LevelCompleteUnlocksTheNextLevelAndNextLoadsIt()
    {
        PlayerPrefs.SetInt("TotalEarning", 100);
        Open("LevelComplete", 1, 1);
        Assert.NotNull(Find("LevelCompletePanel"));
        Assert.NotNull(Find("LevelComplete"));
        // Completing the highest unlocked level, 1, raises UnlockedLevel to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(140, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal("LevelText 1, TimeText  0 Sec, EarningText  40, TotalEarningText  140, ScoreText 40, ScoreTotalText 40",
            Scenes.Texts(Find("GameOverScreen")));
        Assert.Equal("levelCompleteClip", Find("GameOverScreen").GetComponent<AudioSource>().played[0].name);
        // A completion asks for the banner and then the end-of-game interstitial, in that order
        // and nothing more.
        Assert.Equal(new[] { "showBanner", "showAd " + MoPubAds._interstitialOnGpEndId }, MoPubAds.requests);
        Assert.NotNull(Find("RemoveAdsButton"));

        Scenes.Click(Find("NextButton"));
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void FailedResultsShowTheirPanelAndPutRestartInNextsPlace()
    {
        // The failed results differ only in their top panel: TimeUp shows TimeUp, while Crash and
        // over both show Crash.
        foreach (string result in new[] { "TimeUp", "Crash", "over" })
        {
            Open(result, 2, 2);
            Assert.Equal(result == "TimeUp", Find("TimeUp") != null);
            Assert.Equal(result != "TimeUp", Find("Crash") != null);
            Assert.Null(Find("LevelCompletePanel"));
            Assert.Null(Find("LevelComplete"));
            Assert.Null(Find("NextButton"));
            Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
            Assert.Equal("gameOverClip", Find("GameOverScreen").GetComponent<AudioSource>().played[0].name);
            // With Next gone, Restart is expected at x = 500, and it reloads GamePlay at the same
            // level, 2.
            Assert.Equal(500f, Find("RestartButton").transform.position.x);
        }
        Scenes.Click(Find("RestartButton"));
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void ReplayingAnEarlierLevelUnlocksNothingAndMainMenuLeaves()
    {
        Open("LevelComplete", 1, 3);
        // Finishing level 1 while 3 is unlocked leaves UnlockedLevel at 3 rather than raising it.
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
        Scenes.Click(Find("MainMenuButton"));
        Assert.Equal("Level Selection", Application.loadedLevelName);
    }

    [Fact]
    public void NextIsRefusedAtLevel15()
    {
        Open("LevelComplete", 15, 15);
        Assert.NotNull(Find("LevelCompletePanel"));
        // Level 15 gets the completion panel but no Next button, and Restart keeps Level at 15.
        Assert.Null(Find("NextButton"));
        Scenes.Click(Find("RestartButton"));
        Assert.Equal(15, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void RatePromptShowsEveryFewLevelsUntilRated()
    {
        // The dialog stays hidden for two opens and shows on the third; later pairs of opens bring
        // it back on the fifth and seventh, where No, Feedback and Yes are pressed in turn.
        Open("LevelComplete", 1, 1);
        Open("LevelComplete", 1, 1);
        Assert.Null(Find("RateDialog"));
        Open("LevelComplete", 1, 1);
        Assert.NotNull(Find("RateDialog"));
        Assert.Equal(1, PlayerPrefs.GetInt("gameCount"));

        Scenes.Click(Find("NoButton"));
        Assert.Null(Find("RateDialog"));
        Assert.NotNull(Find("NextButton"));
        Open("LevelComplete", 1, 1);
        Open("LevelComplete", 1, 1);
        Scenes.Click(Find("FeedbackButton"));
        Assert.StartsWith("mailto:", Application.openedURLs[0]);
        Open("LevelComplete", 1, 1);
        Open("LevelComplete", 1, 1);
        Scenes.Click(Find("YesButton"));
        // Yes opens the store page for this bundle as the second address, after Feedback's mailto
        // link, and stores RateUs as 1.
        Assert.Equal("market://details?id=" + Application.bundleIdentifier, Application.openedURLs[1]);
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Open("LevelComplete", 1, 1);
        Open("LevelComplete", 1, 1);
        Assert.Null(Find("RateDialog"));

        // The rateUs string set to rated also keeps the prompt away, even with RateUs back at 0.
        PlayerPrefs.SetInt("RateUs", 0);
        PlayerPrefs.SetString("rateUs", "rated");
        Open("LevelComplete", 1, 1);
        Open("LevelComplete", 1, 1);
        Assert.Null(Find("RateDialog"));
    }

    [Fact]
    public void RemoveAdsUnpaidLeavesAdsOnAndPaidRemovesThem()
    {
        Open("LevelComplete", 1, 1);
        // Unpaid, the click changes nothing: the restore button stays enabled and the next failed
        // screen still asks for the banner.
        Scenes.Click(Find("RemoveAdsButton"));
        Assert.False(GameConstants.isRestoreButtonDisabled());
        MoPubAds.requests.Clear();
        Open("over", 1, 1);
        Assert.Contains("showBanner", MoPubAds.requests);

        // After AnswerPaidInTest the same click removes the ads: the button is gone from the next
        // screen and GamePlay's first frame asks only to hide the banner.
        Find("PurchaseHandler").GetComponent<PurchaseHandler>().AnswerPaidInTest();
        Scenes.Click(Find("RemoveAdsButton"));
        MoPubAds.requests.Clear();
        Open("LevelComplete", 1, 1);
        Assert.Null(Find("RemoveAdsButton"));
        Engine.LoadScene("GamePlay");
        Engine.Frame();
        Assert.Equal(new[] { "hideBanner" }, MoPubAds.requests);
    }

    [Fact]
    public void GameConstantsRestoreButtonAndReset()
    {
        PlayerPrefs.SetInt("unlocked", 1);
        // It stays false with unlocked at 1 until DisableAds, which also clears isAdsEnabled;
        // unlocked set back to 0 makes it false again.
        Assert.False(GameConstants.isRestoreButtonDisabled());
        GameConstants.DisableAds();
        Assert.True(GameConstants.isRestoreButtonDisabled());
        Assert.False(GameConstants.isAdsEnabled);
        PlayerPrefs.SetInt("unlocked", 0);
        Assert.False(GameConstants.isRestoreButtonDisabled());

        GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isGamePaused = GameConstants.isMissionFailed = true;
        GameConstants.totalCoins = 5;
        GameConstants.levelNo = 4;
        // Reset clears the four flags and totalCoins but keeps levelNo at 4.
        GameConstants.Reset();
        Assert.False(GameConstants.isGameOver || GameConstants.isCrashed || GameConstants.isGamePaused || GameConstants.isMissionFailed);
        Assert.Equal(0, GameConstants.totalCoins);
        Assert.Equal(4, GameConstants.levelNo);
    }
}
