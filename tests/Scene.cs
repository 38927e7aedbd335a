// Each test starts from a new install: an empty scene, PlayerPrefs cleared, the example's scene
// builders registered. The engine stand-in is static, so the tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected Scene()
    {
        Console.SetError(TextWriter.Null);
        Engine.Reset();
        MoPubAds.requests.Clear();
        GameConstants.gamePlayCount = 0;
        GameConstants.isAdsEnabled = true;
        Scenes.Register();
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>Loads the scene for the level and runs its first frame.</summary>
    protected static void Load(string scene, int level)
    {
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("UnlockedLevel", level);
        Engine.LoadScene(scene);
        Engine.Frame();
    }
}
