using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ControlTests : IDisposable
{
    /// <summary>Leaves no scene objects behind, and time running again, for the other tests.</summary>
    public void Dispose()
    {
        Time.timeScale = 1;
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            if (t.parent == null) UnityEngine.Object.Destroy(t.gameObject);
        EngineLoop.Step(0.02f);
    }

    [Fact]
    public void PauseStopsTimeAndResumeGivesBackTheChosenSpeed()
    {
        Program.Start(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName()));
        foreach (string command in new[] { "tap Play", "wait 5", "tap Map1", "tap Level1", "tap Play", "wait 3", "tap Skip", "wait 1" })
            Program.Run(command);

        // Map 1 hides the speed button (it shows from map 4 on), so speed 2 is chosen through the handler it calls.
        Assert.Contains("pressed nothing", Program.Run("tap Speed"));
        GamePlay_Control.Instance.GetComponent<GamePlay_SpeedGameControl>().ChangeSpeed();
        Assert.Contains("time scale 2", Program.Run("show"));

        Program.Run("tap Pause");
        Program.Run("wait 1");
        float time = Time.time;
        Program.Run("wait 1");
        Assert.Equal(time, Time.time);
        Assert.Contains("time scale 0", Program.Run("show"));
        Assert.Contains("board Boards/BoardSettings", Program.Run("show"));

        Program.Run("tap Resume");
        Program.Run("wait 1");
        string resumed = Program.Run("show");
        Assert.Contains("scene GamePlay, time scale 2", resumed);
        Assert.DoesNotContain("board Boards/BoardSettings", resumed);
    }
}
