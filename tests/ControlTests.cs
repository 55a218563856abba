using System.IO;
using UnityEngine;
using Xunit;

public class ControlTests : PlayerTest
{
    [Fact]
    public void PauseStopsTimeAndResumeGivesBackTheChosenSpeed()
    {
        Program.Start(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName()));
        // Maps 1-3 are won: map 4 shows the speed button.
        StaticData.mapCurrent = 4;
        foreach (string command in new[] { "tap Play", "wait 5", "tap Map4", "tap Level1", "tap Play", "wait 8", "tap Speed" })
            Program.Run(command);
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
