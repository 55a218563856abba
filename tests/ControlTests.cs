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

    [Fact]
    public void TheMapsCameraStaysPutOnATapAfterADragAndAPinchZoomsInToItsLeastSize()
    {
        Program.Start(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName()));
        StaticData.mapCurrent = 4;
        foreach (string command in new[] { "tap Play", "wait 5", "tap Map4", "tap Level1", "tap Play", "wait 8", "drag 0,0 1,0.5", "wait 2" })
            Program.Run(command);
        Vector3 moved = CameraManager.GetCamera("main").transform.position;
        Assert.True(moved.x < -1, moved.ToString());

        // A tap on the map after the drag's glide is no drag: the camera stays where the glide left it.
        Program.Run("tap 0 -3");
        Program.Run("wait 2");
        Assert.True(Vector3.Distance(moved, CameraManager.GetCamera("main").transform.position) < 0.01f, CameraManager.GetCamera("main").transform.position.ToString());

        // Two fingers held twice as far apart halve the view's size, down to the least size the zoom allows (3).
        Program.Run("pinch 2");
        Assert.Equal(3, CameraManager.GetCamera("main").orthographicSize, 1);
    }
}
