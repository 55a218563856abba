/*
 * Tests saved progress, each case in a new temporary data folder: level-1 stars feeding the
 * tower-upgrade star count, and SavePrefs values written encrypted at quit and read back by a
 * fresh component. Parallel test runs are off, since every case repoints the shared static data
 * path.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
    static string FreshDataFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
        EngineLoop.SetDataPath(dir);
        return dir;
    }

    [Fact]
    public void LevelOneStarsFeedTheTowerUpgradeBudgetByTheDifference()
    {
        FreshDataFolder();
        StaticData.SetStarOfMap(1, 1, 3);
        StaticData.SetStarOfMap(2, 1, 2);
        // 3 stars on map 1 plus 2 on map 2 give 5.
        Assert.Equal(5, StaticData.countStarUpgradeTower);
        StaticData.SetStarOfMap(1, 1, 1);
        StaticData.SetStarOfMap(1, 2, 3);
        // Map 1 level 1 drops to 1, so 1 + 2 = 3; the 3 stars of map 1 level 2 add nothing.
        Assert.Equal(3, StaticData.countStarUpgradeTower);
        Assert.Equal(3, StaticData.GetStars(1));
    }

    [Fact]
    public void SavePrefsWritesItsEncryptedFileAtQuitAndAFreshOneReadsItBack()
    {
        string dir = FreshDataFolder();
        GameObject first = new GameObject("SavePrefs");
        first.AddComponent<SavePrefs>();
        SavePrefs.SetValue("bestWave", "wave 7");
        EngineLoop.Quit();
        string file = File.ReadAllText(Path.Combine(dir, "Prefs"));
        Assert.DoesNotContain("wave 7", file);

        SavePrefs.SetValue("bestWave", "changed in memory");
        Object.Destroy(first);
        // Object.Destroy is deferred, so one step removes the first component before the second
        // loads; the second then returns the value saved at quit, not the in-memory change.
        EngineLoop.Step(0.02f);
        new GameObject("SavePrefs").AddComponent<SavePrefs>();
        Assert.Equal("wave 7", SavePrefs.GetValue("bestWave"));
    }
}
