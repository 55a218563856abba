using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GamePlayTests : PlayerTest
{
    [Fact]
    public void MapFourWithNoDefenceEndsOnTheLoseBoardAfterTheMarkerPaidItsBonus()
    {
        Program.Start(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName()));
        // Maps 1-3 are won; map 4 has no tutorial, while map 1's gives a free tower and girls that hold the roads.
        StaticData.mapCurrent = 4;
        foreach (string command in new[] { "tap Play", "wait 5", "tap Map4", "tap Level2" })
            Program.Run(command);
        Assert.Contains("to unlock this level", Program.Run("show"));
        foreach (string command in new[] { "tap Level1", "tap Play", "wait 8" })
            Program.Run(command);
        string start = Program.Run("show");
        Assert.Equal(4, GameSetup.map);
        Assert.Equal(1, GameSetup.level);
        Assert.Contains("text HUD/Healthy: 20", start);
        Assert.Contains("text HUD/Money: 300", start);
        Assert.Contains("text HUD/Waves/Text: Waves 1/3", start);

        // The first tap selects the marker and shows its bonus; the second pays it and calls the wave.
        Program.Run("tap NextWave(Clone)");
        int bonus = int.Parse(Regex.Match(Program.Run("show"), @"NextWave\(Clone\)/Bonus/Text: (\d+)").Groups[1].Value);
        Program.Run("tap NextWave(Clone)");
        Assert.True(bonus > 0);
        Assert.Equal(300 + bonus, GamePlay_Control.Instance.Money);

        // Later waves come unattended when their markers run out; with no towers, the enemies win through.
        Program.Run("wait 120");
        string end = Program.Run("show");
        Assert.Contains("scene GamePlay, time scale 0", end);
        Assert.Contains("board Boards/BoardLose", end);
        Assert.Contains("text HUD/Healthy: 0", end);
        Assert.Contains("text HUD/Waves/Text: Last wave", end);
    }
}
