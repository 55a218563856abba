using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EndGameTests : PlayerTest
{
    [Fact]
    public void AWonMapShowsTheWinBoardAddsItsGemsUnlocksTheNextMapAndSavesTheStars()
    {
        Program.Start(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName()));
        // Maps 1-3 are won; map 4 has no tutorial to hold the win.
        StaticData.mapCurrent = 4;
        StaticData.Gems = 50;
        // The archer at level 1 with 3000 EXP saved: the win's 1800 to 2200 more pay level 2's 1000, not level 3's 5000.
        SavePrefs.SetInt("ExpExtra" + hero.TypeHero.heroArcher, 3000);
        foreach (string command in new[] { "tap Play", "wait 5", "tap Map4", "tap Level1", "tap Play", "wait 8",
            "drag towerArcher TowerLand4", "drag towerArcher TowerLand3", "drag towerCannon TowerLand5", "drag towerSoldier TowerLand6",
            "tap NextWave(Clone)", "tap NextWave(Clone)", "wait 130" })
            Program.Run(command);
        string win = Program.Run("show");
        Assert.Contains("scene GamePlay, time scale 0", win);
        Assert.Contains("board Boards/BoardWin", win);
        int reward = Resources.Load<reward.RewardEndGame>("RewardMap4").countGems;
        Assert.Contains("text Boards/BoardWin/CountGems: x" + reward, win);
        Assert.Equal(50 + reward, StaticData.Gems);
        int stars = Regex.Matches(win, @"BoardWin/Star\d/Star/Label").Count;
        Assert.True(stars >= 1, win);
        Assert.Equal(stars, StaticData.GetStarOfMap(4, 1));
        Assert.Equal(2, StaticData.GetLevelHero(hero.TypeHero.heroArcher));

        // Continue goes through the hero's EXP board to the world map: map 4 shows its stars, and no map is left to be current.
        Program.Run("tap BoardWin/Continue");
        Program.Run("wait 1");
        Assert.Contains("board Boards/BoardShowExpHero", Program.Run("show"));
        Program.Run("tap BoardShowExpHero/Continue");
        Program.Run("wait 8");
        string menu = Program.Run("show");
        Assert.Contains("scene GameMenu", menu);
        Assert.Equal(stars, Regex.Matches(menu, @"Map4/Flag1/Star\d: \*").Count);
        Assert.DoesNotContain("Current: current", menu);
        Assert.Equal(5, StaticData.mapCurrent);
    }
}
