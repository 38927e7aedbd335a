/*
 * Checks the level 1 hunter, which fires once a collider has stayed in range for about four
 * seconds, and the soldier scene, which shoots the wolf after about two. Each test places the
 * player or the wolf by hand and steps time just short of and just past each threshold.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ShooterTests : Scene
{
    static GameObject hunter;

    /// <summary>Level 1 in play, the animal put this far from the first hunter along x.</summary>
    static void NearHunter(float distance)
    {
        Load("GamePlay", 1);
        Scenes.Click(Find("PlayButton"));
        hunter = Find("Hunter");
        // Puts the player this many units along -x from the hunter; 10 lies inside range and 17
        // outside.
        Find("Player").transform.position = hunter.transform.position - new Vector3(distance, 0f, 0f);
    }

    [Fact]
    public void HunterAimsThenShootsTheAnimalAfter4Seconds()
    {
        NearHunter(10f);
        StringWriter log = new StringWriter();
        // Debug.Log writes to standard error, so from here on this writer collects the log.
        System.Console.SetError(log);
        Engine.Run(3.9f);
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.True(hunter.transform.forward.x < -0.99f);
        Engine.Run(0.2f);
        GameObject animal = Find("PA_Shark");
        Assert.True(animal.animation.IsPlaying("PA_SharkKnockBackClip"));
        Assert.True(animal.rigidbody.useGravity);
        // ~FreezePositionY freezes every position and rotation axis except vertical movement.
        Assert.Equal(~RigidbodyConstraints.FreezePositionY, animal.rigidbody.constraints);
        Assert.Equal("fireSound", hunter.audio.played[0].name);
        Assert.True(hunter.animation.IsPlaying("FireGun"));
        Assert.False(hunter.GetComponent<BoxCollider>().enabled);
        Assert.NotNull(Find("Blood(Clone)"));
        // A split into two parts means 8Seconds was logged exactly once.
        Assert.Equal(2, log.ToString().Split("8Seconds").Length);
        Engine.Run(2.1f);
        // At 6.2 seconds the blood is gone and the scene stays; by 6.7 it is Game Over with the
        // result over.
        Assert.Null(Find("Blood(Clone)"));
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Engine.Run(0.5f);
        Assert.Equal("Game Over", Application.loadedLevelName);
        Assert.Equal("over", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void BiteBefore4SecondsSparesTheAnimal()
    {
        NearHunter(10f);
        Engine.Run(2f);
        // A bite at 2 seconds, before the shot, turns off the main camera and both dialog buttons
        // while the hunter goes on aiming; by 4.3 seconds they are back, and 6 seconds later there
        // is still no shot.
        Scenes.MoveAnimal(hunter);
        Assert.True(Find("PA_Shark").animation.IsPlaying("PA_SharkBiteClip"));
        Assert.False(hunter.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
        Assert.True(hunter.animation.IsPlaying("IdleAim"));
        Assert.False(Find("Main Camera").GetComponent<Camera>().enabled);
        Assert.False(Find("UpButton").GetComponent<DialogButton>().enabled || Find("DownButton").GetComponent<DialogButton>().enabled);
        Engine.Run(0.3f);
        Assert.Equal("UntaggedOk", hunter.tag);
        Engine.Run(2f);
        Assert.True(Find("Main Camera").GetComponent<Camera>().enabled);
        Assert.True(Find("UpButton").GetComponent<DialogButton>().enabled);
        Engine.Run(6f);
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.Empty(hunter.audio.played);
    }

    [Fact]
    public void HunterLeavingRangeRestartsTheWait()
    {
        NearHunter(10f);
        Engine.Run(3f);
        Find("Player").transform.position = hunter.transform.position - new Vector3(17f, 0f, 0f);
        Engine.Run(0.5f);
        // Out of range from 3 to 3.5 seconds, the hunter has not fired 1 second after the return
        // but has by 4.1, so leaving range restarts the wait.
        Find("Player").transform.position = hunter.transform.position - new Vector3(10f, 0f, 0f);
        Engine.Run(1f);
        Assert.Empty(hunter.audio.played);
        Engine.Run(3.1f);
        Assert.Equal("fireSound", hunter.audio.played[0].name);
    }

    [Fact]
    public void HunterShootsWhenAnyColliderInRangeIsNear()
    {
        foreach (bool nearFirst in new[] { false, true })
        {
            // The player and the decoy take 10 and 17 in both orders, so the near one must be
            // found whichever comes first.
            NearHunter(nearFirst ? 10f : 17f);
            GameObject other = Scenes.Make("Decoy", 0f, 0f, null);
            other.transform.position = hunter.transform.position - new Vector3(nearFirst ? 17f : 10f, 0f, 0f);
            other.layer = LayerMask.NameToLayer("ShipsLayer_Hunter");
            other.AddComponent<BoxCollider>();
            Engine.Run(4.1f);
            Assert.Equal("fireSound", hunter.audio.played[0].name);
        }
    }

    [Fact]
    public void SoldierShootsTheWolfInRange()
    {
        Engine.LoadScene("Soldier");
        GameObject wolf = Find("Wolf");
        Engine.Run(3f);
        Assert.Empty(Find("Soldier").audio.played);
        // Three seconds out of range bring no shot; moved to x = 3, the wolf is shot within 2.05
        // seconds.
        wolf.transform.position = new Vector3(3f, 0f, 0f);
        Engine.Run(2.05f);
        GameObject soldier = Find("Soldier");
        Assert.Equal("fire", soldier.audio.played[0].name);
        Assert.True(soldier.animation.IsPlaying("FireReady_squat"));
        Assert.False(wolf.GetComponent<Gorrila>().enabled);
        Assert.True(soldier.transform.forward.x > 0.99f);
        Assert.True(wolf.animation.IsPlaying("2LegsDeath"));
        // The kill slows time to 0.2, and 2.6 seconds later the bullet is at x = 3, to two places.
        Assert.Equal(0.2f, Time.timeScale);
        GameObject bullet = Find("Bullet(Clone)");
        Assert.True(bullet.renderer.enabled);
        Engine.Run(2.6f);
        Assert.Equal(3f, bullet.transform.position.x, 2);
        Engine.Run(2.5f);
        Assert.Null(Find("Bullet(Clone)"));
        Assert.Equal("Soldier", Application.loadedLevelName);
        Engine.Run(5.1f);
        // Game Over comes within 5.1 more seconds, with the time scale back at 1 and only one shot
        // fired.
        Assert.Equal("Game Over", Application.loadedLevelName);
        Assert.Equal("over", PlayerPrefs.GetString("GameOver"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Single(soldier.audio.played);
    }

    [Fact]
    public void SoldierHoldsFireWhenTheWolfLeavesOrRunsAndSwapsCamerasOnTouch()
    {
        Engine.LoadScene("Soldier");
        GameObject wolf = Find("Wolf");
        wolf.transform.position = new Vector3(3f, 0f, 0f);
        Engine.Run(1.5f);
        wolf.transform.position = new Vector3(8f, 0f, 0f);
        Engine.Run(1f);
        wolf.transform.position = new Vector3(3f, 0f, 0f);
        wolf.animation.Play("Run");
        Engine.Run(3f);
        // Leaving range at x = 8, then returning with Run playing, keeps the soldier from firing
        // through 3 more seconds.
        Assert.Empty(Find("Soldier").audio.played);

        wolf.transform.position = new Vector3(0.5f, 0f, 0f);
        Engine.Frame();
        // At x = 0.5 a single frame swaps from the main camera to Camera2.
        Assert.True(Find("Camera2").GetComponent<Camera>().enabled);
        Assert.False(Find("Main Camera").GetComponent<Camera>().enabled);
    }
}
