// The start: plays level 1 from its objectives panel to the end-of-level screen, presses Next and
// shows level 2's panel, printing what the scripts did at each step. The scripts' own log goes to
// standard error, as the player's log does.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        // As the level selection leaves it.
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("UnlockedLevel", 1);
        Engine.LoadScene("GamePlay");
        Engine.Frame();
        Console.WriteLine("Scene " + Application.loadedLevelName + ", level " + PlayerPrefs.GetInt("Level"));
        Console.WriteLine("Objectives panel: " + Scenes.Texts(GameObject.Find("ObjectivesDialog")));

        Scenes.Click(GameObject.Find("PlayButton"));
        Console.WriteLine("Play pressed: panel shown " + (GameObject.Find("ObjectivesDialog") != null)
            + ", timer shown " + (GameObject.Find("GameTimer") != null)
            + ", joystick " + GameObject.Find("JoyStick").GetComponent<JoyStick>().joystickEnabled
            + ", life bar running " + GameObject.Find("Bar2").GetComponent<HealthBar>().enabled);

        GameObject flash = GameObject.Find("FlashText");
        ScoreScript score = GameObject.Find("Score").GetComponent<ScoreScript>();
        foreach (string target in new string[] { "Fish1", "Fish2", "Fish3", "Hunter" })
        {
            Scenes.MoveAnimal(GameObject.Find(target));
            Console.WriteLine("Caught " + target + ": flashed " + flash.GetComponent<TextMesh>().text + ", score " + score.score);
        }
        Engine.Frame();
        Console.WriteLine("Scene " + Application.loadedLevelName + ": GameOver=" + PlayerPrefs.GetString("GameOver")
            + ", Earning=" + PlayerPrefs.GetInt("Earning"));

        Engine.Frame();
        Console.WriteLine("End screen: " + Scenes.Texts(GameObject.Find("GameOverScreen")));
        Console.WriteLine("Level complete panel shown " + (GameObject.Find("LevelCompletePanel") != null)
            + ", UnlockedLevel " + PlayerPrefs.GetInt("UnlockedLevel") + ", TotalEarning " + PlayerPrefs.GetInt("TotalEarning"));

        Scenes.Click(GameObject.Find("NextButton"));
        Engine.Frame();
        Console.WriteLine("Next pressed: scene " + Application.loadedLevelName + ", level " + PlayerPrefs.GetInt("Level"));
        Console.WriteLine("Objectives panel: " + Scenes.Texts(GameObject.Find("ObjectivesDialog")));
    }
}
