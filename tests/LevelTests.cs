/*
 * Plays level 1 from its objectives panel to the win: after three fish and the hunter are caught,
 * the panel shows progress as counts over targets, and Game Over follows one frame later with
 * LevelComplete and 15 earned.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
    [Fact]
    public void Level1PlaysFromItsPanelToLevelComplete()
    {
        Load("GamePlay", 1);
        Assert.Equal("Fish count x3, Hunter count x1", Scenes.Texts(Find("ObjectivesDialog")));
        Scenes.Click(Find("PlayButton"));
        Assert.Null(Find("ObjectivesDialog"));
        Assert.True(Find("JoyStick").GetComponent<JoyStick>().joystickEnabled);
        Assert.True(Find("Bar2").GetComponent<HealthBar>().enabled);

        Scenes.MoveAnimal(Find("Fish1"));
        Scenes.MoveAnimal(Find("Fish2"));
        Scenes.Click(Find("HelpButton"));
        Assert.Equal("Fish count 2/3, Hunter count 0/1", Scenes.Texts(Find("ObjectivesDialog")));
        Scenes.Click(Find("PlayButton"));
        Scenes.MoveAnimal(Find("Fish3"));
        Scenes.MoveAnimal(Find("Hunter"));
        Assert.Equal("GamePlay", Application.loadedLevelName);
        // The last catch asks for Game Over, but the scene changes only once this further frame
        // has run.
        Engine.Frame();

        Assert.Equal("Game Over", Application.loadedLevelName);
        Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
        Assert.Equal(15, PlayerPrefs.GetInt("Earning"));
    }
}
