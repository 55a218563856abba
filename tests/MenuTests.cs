/*
 * Seeds progress as after map 1 is won, then checks the show output. The world map must mark map 2
 * as current and map 3 as hidden. Map 2's board must open with only level 1 unlocked.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : PlayerTest
{
    [Fact]
    public void AfterMapOneIsWonTheMenuUnlocksMapTwoWhoseBoardOpensWithLevelOneOnly()
    {
        // What a won map 1 leaves: the next map open, level 1's stars, and map 1 already seen open in the menu.
        EngineLoop.SetDataPath(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName()));
        StaticData.mapCurrent = 2;
        StaticData.SetStarOfMap(1, 1, 3);
        SavePrefs.SetInt("OldMapCurrent", 1);
        Program.Start(null);
        Program.Run("tap Play");
        Program.Run("wait 6");
        string map = Program.Run("show");
        Assert.Contains("text UIMenu/Stars: 3", map);
        Assert.Contains("Map1/Flag1/Star3: *", map);
        Assert.Contains("Map2/Current: current", map);
        Assert.Contains("Map2/Dot(Clone): .", map);
        Assert.Contains("Map3/Hidden: hidden", map);
        // Seeded as 1 before the start, so reaching 2 shows that opening the world map saved the
        // current map.
        Assert.Equal(2, SavePrefs.GetInt("OldMapCurrent", 0));

        Program.Run("tap Map2");
        string board = Program.Run("show");
        // Tapping a map sets GameSetup to that map and to level 1 before any level is chosen.
        Assert.Equal(2, GameSetup.map);
        Assert.Equal(1, GameSetup.level);
        Assert.Contains("text BoardSelectMap/Title: Stone Bridge", board);
        Assert.DoesNotContain("Level1/Lock", board);
        Assert.Contains("text BoardSelectMap/Level2/Lock: locked", board);
        Assert.Contains("text BoardSelectMap/Level3/Lock: locked", board);
        Assert.DoesNotContain("UIMenu/Shop", board);
    }
}
