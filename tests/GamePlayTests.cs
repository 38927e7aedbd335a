/*
 * Checks level 1 of GamePlay: pausing, the first-run tutorial, catches and their sounds and
 * points, the draining life bar, the health prompt and the ads around leaving. Play loads the
 * level, runs one frame and presses Play; Engine.Run then steps time just short of and just past
 * each threshold.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests : Scene
{
    static void Play()
    {
        Load("GamePlay", 1);
        Scenes.Click(Find("PlayButton"));
    }

    [Fact]
    public void GamePlayPausesAndResumesWhilePlaying()
    {
        Play();
        // Pressing Play hides the banner and preloads the interstitial, and the latest analytics
        // view is the gameplay one.
        Assert.Equal(new[] { "hideBanner", "loadAd " + MoPubAds._interstitialOnGpEndId }, MoPubAds.requests);
        Assert.Equal(GameAnalytics_Views.GAMEPLAY_LEVEL, GoogleAnalytics.instance.views[GoogleAnalytics.instance.views.Count - 1]);
        GameObject upButton = Find("UpButton"), downButton = Find("DownButton"), bar = Find("Bar2");

        Scenes.Click(Find("PauseButton"));
        Assert.True(Find("PauseDialog").activeSelf);
        // While paused, the Pause button and the map camera are gone and the controls are off;
        // Resume brings every one of them back.
        Assert.Null(Find("PauseButton"));
        Assert.Null(Find("MapCamera"));
        Assert.False(Find("JoyStick").GetComponent<JoyStick>().joystickEnabled);
        Assert.False(upButton.GetComponent<DialogButton>().enabled);
        Assert.False(downButton.GetComponent<DialogButton>().enabled);
        Assert.False(bar.GetComponent<HealthBar>().enabled);

        Scenes.Click(Find("ResumeButton"));
        Assert.Null(Find("PauseDialog"));
        Assert.NotNull(Find("PauseButton"));
        Assert.NotNull(Find("MapCamera"));
        Assert.True(Find("JoyStick").GetComponent<JoyStick>().joystickEnabled);
        Assert.True(upButton.GetComponent<DialogButton>().enabled && downButton.GetComponent<DialogButton>().enabled);
        Assert.True(bar.GetComponent<HealthBar>().enabled);
    }

    [Fact]
    public void PauseIsRefusedBeforePlay()
    {
        // Without pressing Play, Pause must do nothing.
        Load("GamePlay", 1);
        Scenes.Click(Find("PauseButton"));
        Assert.Null(Find("PauseDialog"));
        Assert.NotNull(Find("PauseButton"));
        Assert.True(Find("UpButton").GetComponent<DialogButton>().enabled);
    }

    [Fact]
    public void TutorialShowsOnFirstPlayOnlyAndGoesAfter3Seconds()
    {
        Load("GamePlay", 1);
        Assert.NotNull(Find("Tutorial"));
        // The first load shows the tutorial and stores tutorial as 1; the second load, with that
        // key set, shows none.
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
        Engine.Run(3f);
        Assert.Null(Find("Tutorial"));

        Load("GamePlay", 1);
        Assert.Null(Find("Tutorial"));
    }

    [Fact]
    public void CatchPlaysTheAttackAndTheObjectsSound()
    {
        Play();
        AudioSource camera = Find("Main Camera").GetComponent<AudioSource>(), animal = Find("PA_Shark").GetComponent<AudioSource>();
        Scenes.MoveAnimal(Find("Fish1"));
        // Every catch plays the attack sound on the camera; the animal's own source plays only the
        // Hunter's sound.
        Assert.Equal("EagleAttackSound", camera.played[0].name);
        Assert.Empty(animal.played);
        Scenes.MoveAnimal(Find("Hunter"));
        Assert.Equal(2, camera.played.Count);
        Assert.Equal("HunterSound", animal.played[0].name);
    }

    [Fact]
    public void RestartAndMainMenuShowTheInterstitialUnlessAdsAreRemoved()
    {
        Play();
        Scenes.Click(Find("PauseButton"));
        Scenes.Click(Find("RestartButton"));
        Assert.Contains("showAd " + MoPubAds._interstitialOnGpEndId, MoPubAds.requests);
        Assert.NotNull(Find("ObjectivesDialog"));

        MoPubAds.requests.Clear();
        // With this key at 1, Main Menu leaves with only a request to hide the banner and no
        // interstitial.
        PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag, 1);
        Play();
        Scenes.Click(Find("PauseButton"));
        Scenes.Click(Find("MainMenuButton"));
        Assert.Equal("Mainmenu2", Application.loadedLevelName);
        Assert.Equal(new[] { "hideBanner" }, MoPubAds.requests);
    }

    [Fact]
    public void FlashTextShowsEachCatchsPointsAndScoreAddsThemUp()
    {
        Play();
        Scenes.MoveAnimal(Find("Hunter"));
        // Fish and hunter are each worth 15, so two catches give 15 + 15 = 30, also stored as
        // scoreValue.
        Assert.Equal("15", Find("FlashText").GetComponent<TextMesh>().text);
        Scenes.MoveAnimal(Find("Fish1"));
        Assert.Equal("15", Find("FlashText").GetComponent<TextMesh>().text);
        Assert.Equal(30, Find("Score").GetComponent<ScoreScript>().score);
        Assert.Equal(30, PlayerPrefs.GetInt("scoreValue"));
    }

    [Fact]
    public void LifeBarDrainsOver100SecondsThenEndsTheGame()
    {
        Play();
        Engine.Run(50f);
        // After 50 of the 100 seconds the bar's x scale sits within 0.48 to 0.52; by 101 seconds
        // the game has moved to Game Over with the result over.
        Assert.InRange(Find("Bar2").transform.localScale.x, 0.48f, 0.52f);
        Engine.Run(51f);
        Assert.Equal("Game Over", Application.loadedLevelName);
        Assert.Equal("over", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void HealthPromptShowsOnceInsideTheBand()
    {
        Play();
        Engine.Run(29f);
        // No prompt by 29 seconds but one by 31; once hidden, it must not come back through 39
        // seconds.
        Assert.Null(Find("BlinkingButton"));
        Engine.Run(2f);
        GameObject prompt = Find("BlinkingButton");
        Assert.Equal("       Find Turtle\nTo increase Health", prompt.GetComponentInChildren<TextMesh>().text);
        Assert.True(prompt.GetComponentInChildren<SpriteRenderer>().enabled);
        prompt.SetActive(false);
        Engine.Run(8f);
        Assert.Null(Find("BlinkingButton"));
    }
}
