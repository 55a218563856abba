using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RingTests : PlayerTest
{
    /// <summary>Map 2 after a won map 1, in GamePlay with the start money given.</summary>
    static void StartMapTwo(int money)
    {
        EngineLoop.SetDataPath(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName()));
        StaticData.mapCurrent = 2;
        StaticData.SetStarOfMap(1, 1, 3);
        // Map 2's tutorial was played once, so its Skip button shows once the starting towers stand.
        SavePrefs.SetInt("SkipMap2", 1);
        GameSetup.Money = money;
        Program.Start(null);
        foreach (string command in new[] { "tap Play", "wait 6", "tap Map2", "tap Level1", "tap Play", "wait 8", "tap Skip" })
            Program.Run(command);
    }

    [Fact]
    public void OnMapTwoTheRingUpgradesAnArcherToItsFirstBranchAndSellsItForAThirdOfWhatItCost()
    {
        // The start money is raised, as the costs up to a branch are more than 300.
        StartMapTwo(1000);
        foreach (string command in new[] { "tap towerArcher", "tap TowerLand2", "wait 1" })
            Program.Run(command);
        int money = 1000 - Resources.Load<TowerDatabase>("towerArcher").dataInit.cost, spent = 1000 - money;
        Program.Run("tap TowerLand2");
        Program.Run("wait 1");

        // Two taps a level: the first shows the next level's figures, the second pays the cost shown on the item.
        for (int level = 2; level <= 3; level++)
        {
            Program.Run("tap UpgradeTower1");
            string info = Program.Run("show");
            int cost = Number(info, @"UpgradeTower1/Cost: (\d+)");
            Assert.Contains("ShowInfoTower(Clone)/Description: " + (level == 2 ? "Sharper arrows." : "Archers that reach further."), info);
            Program.Run("tap UpgradeTower1");
            money -= cost;
            spent += cost;
            string show = Program.Run("show");
            Assert.Contains("text HUD/Money: " + money + "\n", show);
            Assert.Contains("tower towerArcher level " + level + " on TowerLand2", show);
        }

        // At level 3 the item opens the two branches; the first, taken twice, reaches its maximum.
        Program.Run("tap UpgradeTower1");
        for (int step = 1; step <= 2; step++)
        {
            int cost = Number(Program.Run("show"), @"Extra4/Cost: (\d+)");
            Program.Run("tap Extra4");
            Program.Run("tap Extra4");
            money -= cost;
            spent += cost;
        }
        string branch = Program.Run("show");
        Assert.Contains("text HUD/Money: " + money + "\n", branch);
        Assert.Contains("tower towerArcher level 4 on TowerLand2", branch);
        Assert.Contains("Extra4/Cost: Max", branch);

        // Sell: the first tap shows the refund, the second pays a third of all that the land cost and clears it.
        Program.Run("tap Sell");
        Assert.Contains("ShowInfoSell/Text: +<color=yellow>" + spent / 3 + "</color>", Program.Run("show"));
        Program.Run("tap Sell");
        string sold = Program.Run("show");
        Assert.Contains("text HUD/Money: " + (money + spent / 3) + "\n", sold);
        Assert.DoesNotContain("on TowerLand2", sold);
        Assert.DoesNotContain("CircleUpgradeTower", sold);
    }

    [Fact]
    public void TheRingsMoveSoldiersItemSendsTheSoldiersToTheReleaseWithinTheLandsRange()
    {
        StartMapTwo(300);
        foreach (string command in new[] { "tap towerSoldier", "tap TowerLand2", "wait 2", "tap TowerLand2", "wait 1", "tap MoveSoldier" })
            Program.Run(command);
        Assert.DoesNotContain("CircleUpgradeTower", Program.Run("show"));

        // The next press shows the marker and the release sends the soldiers there: the land stands at (1, 0) with range 2.
        Program.Run("tap 2.2 -0.8");
        Program.Run("wait 3");
        MatchCollection moved = Regex.Matches(Program.Run("show"), @"soldier \((-?[\d.]+), (-?[\d.]+)\)");
        // Beside these two, the two soldiers of map 2's starting tower stand by TowerLand4, at x 6.
        Assert.Equal(4, moved.Count);
        foreach (Match m in moved)
            if (float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) < 5)
                Assert.True(Vector2.Distance(new Vector2(float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture)), new Vector2(2.2f, -0.8f)) < 0.6f, m.Value);
    }
}
