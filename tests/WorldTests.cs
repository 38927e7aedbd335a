/*
 * Tests drive a simulated engine by setting input state (pointer position, held flag, keys,
 * touches, platform), advancing time with Engine.Run or single Engine.Frame steps, and then
 * asserting on positions, playing clips, component and static flags, tagged objects, the loaded
 * scene name and captured error output. Height, Hold and Targets wrap the patterns the tests
 * repeat.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
    /// <summary>
    /// The player's y position is the measure every vertical-movement assertion uses.
    /// </summary>
    static float Height()
    {
        return Find("Player").transform.position.y;
    }

    /// <summary>Holds the pointer on the button for the given seconds, then lets go.</summary>
    static void Hold(string button, float seconds)
    {
        Input.mousePosition = Find(button).transform.position;
        Input.mouseHeld = true;
        Engine.Run(seconds);
        Input.mouseHeld = false;
        // One more frame runs after release so the scene sees the button up before the caller's
        // next step.
        Engine.Frame();
    }

    [Fact]
    public void UpAndDownMoveThePlayerWhileHeld()
    {
        Load("GamePlay", 1);
        Hold("UpButton", 1f);
        // One second of holding gives about 10 units, and the unchanged range after another second
        // shows movement stops on release.
        Assert.InRange(Height(), 9.5f, 10f);
        Engine.Run(1f);
        Assert.InRange(Height(), 9.5f, 10f);

        Input.keysHeld.Add(KeyCode.DownArrow);
        Engine.Run(0.5f);
        Input.keysHeld.Clear();
        Engine.Run(1f);
        // Half a second of the down key lowers the player by about 5 from roughly 10, so keys move
        // at the same rate and also stop on release.
        Assert.InRange(Height(), 4.5f, 5.2f);

        float start = Height();
        Input.mousePosition = Find("UpButton").transform.position;
        Input.mouseHeld = true;
        Engine.Run(0.5f);
        Input.mousePosition = new Vector3(400f, 400f, 0f);
        Engine.Run(1f);
        // Only the 0.5 s on the button counts (about 5 units); if the climb continued after the
        // pointer slid off, the gain would be near 15.
        Assert.InRange(Height() - start, 4.5f, 5.2f);

        start = Height();
        Input.mousePosition = Find("UpButton").transform.position;
        // A released frame first clears the earlier hold, so the next press starts fresh.
        Input.mouseHeld = false;
        Engine.Frame();
        Input.mouseHeld = true;
        Engine.Run(0.5f);
        Find("UpButton").GetComponent<DialogButton>().enabled = false;
        Engine.Run(1f);
        // Disabling the button mid-hold stops the climb just as sliding off does.
        Assert.InRange(Height() - start, 4.5f, 5.2f);
    }

    [Fact]
    public void DownIsRefusedOnEarthUntilUpAndWaterSetsItsFlag()
    {
        Load("GamePlay", 1);
        Hold("DownButton", 4f);
        // Four seconds would pass about -40 at the same rate, so the player is held near -28 and
        // the earth flag is raised.
        Assert.InRange(Height(), -28.2f, -27.8f);
        Assert.True(UP_Down_Button.eagleEarthcheck);
        Hold("DownButton", 1f);
        Assert.InRange(Height(), -28.2f, -27.8f);
        Hold("UpButton", 1f);
        Hold("DownButton", 0.5f);
        // Up then down gives -28 + 10 - 5, about -23, so down works again once the player has left
        // the floor.
        Assert.InRange(Height(), -23.5f, -22.5f);

        Assert.False(UP_Down_Button.watercheck);
        Scenes.MoveAnimal(Find("Water"));
        Assert.True(UP_Down_Button.watercheck);
    }

    [Fact]
    public void IntroPlaysItsClipsFollowsThePathAndLoadsGamePlayAt10Seconds()
    {
        Engine.LoadScene("Intro");
        Animation eagle = Find("Eagle").animation;
        string[] clips = { "idleBranch3", "idleBranch2", "idleBranch1", "goToFlyFloor" };
        for (int i = 0; i < 4; i++)
        {
            // Clips are checked at 1, 3, 5 and 7 seconds, two seconds apart after the first.
            Engine.Run(i == 0 ? 1f : 2f);
            Assert.True(eagle.IsPlaying(clips[i]));
        }
        Engine.Run(0.5f);
        // At 7.5 s the path follower is still off; by 7.7 s it is on.
        Assert.False(Find("Eagle").GetComponent<Way_Points>().enabled);
        Engine.Run(0.2f);
        Assert.True(Find("Eagle").GetComponent<Way_Points>().enabled);
        Engine.Run(1f);
        Assert.True(eagle.IsPlaying("flyPrey"));
        Assert.True(Find("Eagle").transform.position.z > 0.5f);
        Engine.Run(1.2f);
        Assert.Equal("Intro", Application.loadedLevelName);
        Engine.Run(0.2f);
        // The scene is still Intro at 9.9 s and GamePlay by 10.1 s.
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }

    [Fact]
    public void IntroLoadsGamePlayAsSoonAsNoClipPlays()
    {
        Engine.LoadScene("Intro");
        foreach (string clip in new[] { "idleBranch3", "idleBranch2", "idleBranch1", "goToFlyFloor" })
        {
            // Four clips of 0.25 s end near 1 s, so GamePlay should load between 0.9 s and 1.1 s
            // rather than at 10 s.
            Find("Eagle").animation[clip].length = 0.25f;
        }
        Engine.Run(0.9f);
        Assert.Equal("Intro", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }

    static List<string> Targets(Way_Points follower, float seconds)
    {
        // The first entry is the target before any frame runs; after that a name is added only
        // when it differs from the last, so repeats in a row collapse.
        List<string> targets = new List<string> { follower.objectToMoveTowards.name };
        for (int i = 0; i < seconds / Engine.frameStep; i++)
        {
            Engine.Frame();
            if (targets[targets.Count - 1] != follower.objectToMoveTowards.name)
            {
                targets.Add(follower.objectToMoveTowards.name);
            }
        }
        return targets;
    }

    [Fact]
    public void FollowersVisitEveryNodeAndWrapOnlyOnACircularPath()
    {
        Engine.LoadScene("Paths");
        Way_Points deer = Find("Deer").GetComponent<Way_Points>(), fox = Find("Fox").GetComponent<Way_Points>();
        Engine.Frame();
        Assert.Equal(1, fox.currentNodeIndex);
        Assert.Equal(new[] { "LoopNode1", "LoopNode2", "LoopNode3", "LoopNode0", "LoopNode1" },
            Targets(deer, 10f).GetRange(1, 5));
        Assert.True(deer.animation.IsPlaying("RunLoop"));
        Assert.Equal("LoopNode3", Find("Loop").GetComponent<PathWay>().nodes[3].name);

        // The same frames moved the fox too; it ends on TrailNode2 at index 2 instead of wrapping.
        Assert.Equal("TrailNode2", fox.objectToMoveTowards.name);
        Assert.Equal(2, fox.currentNodeIndex);

        deer.setNewPath(fox.path);
        Vector3 stopped = deer.transform.position;
        Engine.Run(1f);
        // After a new path is set, the deer stays put until it is given a start node.
        Assert.Equal(stopped, deer.transform.position);
        deer.setCustomStartNode(Find("TrailNode1"));
        Assert.Equal(1, deer.currentNodeIndex);
        Engine.Run(1f);
        Assert.NotEqual(stopped, deer.transform.position);
    }

    [Fact]
    public void SpawnerThrowsAStoneEvery1Point5SecondsAndSwapsItsPoint()
    {
        Engine.LoadScene("Spawner");
        Engine.Run(0.9f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("stone"));
        Assert.Equal(2f, Find("Spawner").transform.position.z);
        Engine.Run(0.2f);
        GameObject stone = GameObject.FindGameObjectsWithTag("stone")[0];
        Assert.Equal(-14f, stone.rigidbody.velocity.x);
        Assert.True(stone.transform.position.y < 50f);
        Engine.Run(0.6f);
        // At 1.7 s the spawn point's z has changed from 2 to 0.
        Assert.Equal(0f, Find("Spawner").transform.position.z);
        Engine.Run(2.2f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("stone").Length);
        Assert.Contains(stone, GameObject.FindGameObjectsWithTag("stone"));
        Engine.Run(0.2f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("stone").Length);
        // At 3.9 s the first stone is one of two; at 4.1 s the count is still two but the first is
        // gone, so one stone was removed as another appeared.
        Assert.DoesNotContain(stone, GameObject.FindGameObjectsWithTag("stone"));
    }

    [Fact]
    public void CubeFollowsTheMouseOrTracksTouchesOnAndroid()
    {
        StringWriter log = new StringWriter();
        System.Console.SetError(log);
        Engine.LoadScene("Drag");
        Engine.Frame();
        Assert.DoesNotContain("Exception", log.ToString());
        Input.mousePosition = new Vector3(100f, 200f, 0f);
        Input.mouseHeld = true;
        Engine.Frame();
        // The cube lands at the pointer offset by (-400, -240); (150, 220) later gives (-250,
        // -20).
        Assert.Equal(new Vector3(-300f, -40f, 0f), Find("Cube").transform.position);
        Input.mousePosition = new Vector3(150f, 220f, 0f);
        Engine.Frame();
        Input.mouseHeld = false;
        Input.mousePosition = new Vector3(300f, 300f, 0f);
        Engine.Run(0.5f);
        // After release, moving the pointer no longer moves the cube.
        Assert.Equal(new Vector3(-250f, -20f, 0f), Find("Cube").transform.position);

        Application.platform = RuntimePlatform.Android;
        Input.touches.Add(new Touch { fingerId = 1, phase = TouchPhase.Began });
        Engine.Frame();
        Input.touches[0] = new Touch { fingerId = 1, phase = TouchPhase.Moved };
        Input.touches.Add(new Touch { fingerId = 2, phase = TouchPhase.Moved });
        log.GetStringBuilder().Clear();
        Engine.Frame();
        // Two parts means "touchMoved" appears exactly once in the log, even though two touches
        // moved.
        Assert.Equal(2, log.ToString().Split("touchMoved").Length);
    }
}
