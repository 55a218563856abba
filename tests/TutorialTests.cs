using System.IO;
using language;
using UnityEngine;
using Xunit;

public class TutorialTests : PlayerTest
{
    static string Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
        return Program.Run("show");
    }

    [Fact]
    public void MapOnesTutorialPlayedByItsTapsReachesTheFirstWaveAndSavesSkipMap1()
    {
        Program.Start(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName()));
        // The intro, the free soldier tower, the boss, the girls out of the door and the trap come before the first talk.
        string talk = Run("tap Play", "wait 5", "tap Map1", "tap Level1", "tap Play", "wait 3", "wait 17");
        Assert.Contains("text Tutorial_Map1/GirlTalk/Describe: " + LanguageManager.GetText("girlTalkMap1-talk1"), talk);
        Assert.Contains("tower towerSoldier level 5 on TowerLand3", talk);
        Assert.Contains("soldier (-9.0, ", talk);
        Assert.DoesNotContain("Skip", talk);

        Assert.Contains(LanguageManager.GetText("girlTalkMap1-talk2"), Run("tap Continue", "wait 1"));
        Assert.Contains("hand Tutorial_Map1/Hand points at HUD/towerArcher", Run("tap Continue", "wait 4"));
        Assert.Contains("hand Tutorial_Map1/Hand points at Map1(Clone)/TowerLand4", Run("tap towerArcher"));
        string wave = Run("tap TowerLand4", "wait 2");
        Assert.Contains("tower towerArcher level 1 on TowerLand4", wave);
        Assert.Contains("hand Tutorial_Map1/Hand points at All Poolling/NextWave(Clone)", wave);

        // The marker's double tap calls the wave; once half of it is gone, the girl asks for a second archer on the soldiers' land.
        string stack = Run("tap NextWave(Clone)", "tap NextWave(Clone)", "wait 25");
        Assert.Contains("text HUD/Waves/Text: Waves 1/3", stack);
        Assert.Contains("text Tutorial_Map1/GirlTalkCombineTower/Describe: " + LanguageManager.GetText("girlTalkMap1-talk3"), stack);
        string last = Run("tap Continue", "wait 2", "tap towerArcher", "tap TowerLand3", "wait 2");
        Assert.Contains("tower towerArcher level 1 on TowerLand3", last);
        Assert.Contains(LanguageManager.GetText("girlTalkMap1-talk4"), last);
        Assert.Equal(0, SavePrefs.GetInt("SkipMap1", 0));

        Assert.DoesNotContain("GirlTalk", Run("tap Continue", "wait 1"));
        Assert.Equal(1, SavePrefs.GetInt("SkipMap1", 0));
    }

    [Fact]
    public void ASkipWhileTheHandPointsAtTheMarkerLeavesTheLaterWavesToCome()
    {
        // A returning player on map 1 and on map 2: Skip shows, and is tapped while the tutorial waits for the wave's call.
        foreach (var (map, steps) in new[] { (1, new[] { "wait 20", "tap Continue", "tap Continue", "wait 4", "tap towerArcher", "tap TowerLand4", "wait 2" }),
            (2, new[] { "wait 8", "tap Continue", "tap Continue", "wait 2" }) })
        {
            EngineLoop.SetDataPath(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName()));
            StaticData.mapCurrent = map;
            StaticData.SetStarOfMap(1, 1, 3);
            SavePrefs.SetInt("OldMapCurrent", map);
            SavePrefs.SetInt("SkipMap" + map, 1);
            Program.Start(null);
            Run("tap Play", "wait 5", "tap Map" + map, "tap Level1", "tap Play");
            Assert.Contains("hand Tutorial_Map" + map + "/Hand points at All Poolling/NextWave(Clone)", Run(steps));
            Assert.DoesNotContain("Waves 1/", Run("tap Skip", "wait 60"));
            Dispose();
        }
    }
}
