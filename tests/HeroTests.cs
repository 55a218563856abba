using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class HeroTests : PlayerTest
{
    [Fact]
    public void TheHeroWalksToATappedPointKillsAnEnemyThereAndItsSkillCountsDown()
    {
        // The hero fights from map 3 on: the progress of a player who has won maps 1 and 2.
        EngineLoop.SetDataPath(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName()));
        StaticData.mapCurrent = 3;
        SavePrefs.SetInt("OldMapCurrent", 3);
        Program.Start(null);
        foreach (string command in new[] { "tap Play", "wait 6", "tap Map3", "tap Play", "wait 8", "tap NextWave(Clone)", "tap NextWave(Clone)" })
            Program.Run(command);
        Assert.Matches(@"hero heroArcher \(\S+, \S+\) HP 80/80, Skill1 ready, Skill2 ready", Program.Run("show"));
        int money = GamePlay_Control.Instance.Money;

        // A tap on the hero selects it; a tap on the road shows the move marker there, and the hero walks to it.
        Program.Run("tap heroArcher(Clone)");
        Program.Run("tap 5 3");
        Program.Run("wait 6");
        Assert.Matches(@"hero heroArcher \([45]\.\d, [23]\.\d\)", Program.Run("show"));

        // Each enemy that dies pays its cost (map 3's tutorial gives a free cannon on TowerLand1).
        Program.Run("wait 20");
        Assert.True(GamePlay_Control.Instance.Money > money, Program.Run("show"));

        // Once wave 2 has come, map 3's tutorial holds the play until its free item is dropped.
        for (int i = 0; i < 30 && !Program.Run("show").Contains("Tutorial_Map3/GirlTalk/Describe"); i++)
            Program.Run("wait 1");
        foreach (string command in new[] { "tap Continue", "wait 1.5", "tap GirlDefense", "drag -2,1.5 -2,1.5" })
            Program.Run(command);
        Program.Run("tap Skill2");
        Program.Run("wait 1");
        double left = double.Parse(Regex.Match(Program.Run("show"), @"Skill2 ready in ([\d.]+) s").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
        Program.Run("wait 5");
        Assert.Equal(left - 5, double.Parse(Regex.Match(Program.Run("show"), @"Skill2 ready in ([\d.]+) s").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), 1);
    }

    [Fact]
    public void AWizardWhoseFirstSkillIsDroppedWhereItStandsFightsOn()
    {
        EngineLoop.SetDataPath(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName()));
        StaticData.mapCurrent = 3;
        SavePrefs.SetInt("OldMapCurrent", 3);
        StaticData.heroUsed = hero.TypeHero.heroWizart;
        Program.Start(null);
        // With the wave called, the wizard teleports beside the road, and its first skill is dropped on the point where it stands.
        foreach (string command in new[] { "tap Play", "wait 6", "tap Map3", "tap Play", "wait 8", "tap NextWave(Clone)", "tap NextWave(Clone)",
            "tap heroWizart(Clone)", "tap -7 1", "wait 1.5", "drag Skill1 -7,1" })
            Program.Run(command);
        IHero wizard = Object.FindObjectsOfType<hero.Hero_Control>()[0].GetComponent<IHero>();
        bool fought = false;
        for (int t = 0; t < 30 && !fought; t++)
        {
            Program.Run("wait 1");
            fought = wizard.isAttacking;
        }
        Assert.True(fought, Program.Run("show"));
    }
}
