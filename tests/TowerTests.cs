using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TowerTests : PlayerTest
{
    [Fact]
    public void OnMapThreeEachTowerKindIsBuiltFromItsSlotAndTheKillsPayTheirCostDie()
    {
        // Saved progress as after maps 1 and 2 are won: map 3 opens every slot.
        string data = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), "{\"MapCurrent\": 3, \"OldMapCurrent\": 3, \"StarsOfMap1Level1\": 3, \"StarsOfMap2Level1\": 3}");
        Program.Start(data);
        foreach (string command in new[] { "tap Play", "wait 5", "tap Map3", "tap Level1", "tap Play" })
            Program.Run(command);
        Program.Run("wait 8");
        string start = Program.Run("show");
        Assert.Contains("text HUD/Money: 300", start);
        Assert.DoesNotContain("/Lock: locked", start);

        // A tap on the slot, then on the land; or a drag from the slot onto the land. Each build pays its cost.
        int money = 300;
        foreach (var (build, type) in new[] { ("tap towerSoldier|tap TowerLand1", "towerSoldier"), ("drag towerArcher TowerLand2", "towerArcher"),
            ("tap towerWizart|tap TowerLand5", "towerWizart"), ("drag towerCannon TowerLand3", "towerCannon") })
        {
            foreach (string command in build.Split('|')) Program.Run(command);
            money -= Resources.Load<TowerDatabase>(type).dataInit.cost;
            string show = Program.Run("show");
            Assert.Contains("text HUD/Money: " + money + "\n", show);
            Assert.Matches("tower " + type + " level 1 on TowerLand", show);
        }
        string built = Program.Run("show");
        Assert.Equal(2, Regex.Matches(built, "soldier .* HP 100/100").Count);

        // The first wave is six goblins (the second comes later); each one killed pays its costDie, each one
        // that walks out costs a life.
        Program.Run("tap NextWave(Clone)");
        int bonus = Number(Program.Run("show"), @"NextWave\(Clone\)/Bonus/Text: (\d+)");
        Program.Run("tap NextWave(Clone)");

        // While the wave is on its way, the soldiers waiting at their post turn about now and then.
        Transform[] bodies = Object.FindObjectsOfType<soldier.Soldier_Control>()
            .Select(s => Enumerable.Range(0, s.transform.childCount).Select(s.transform.GetChild).First(c => c.name == "Body")).ToArray();
        float[] facing = bodies.Select(b => b.eulerAngles.y).ToArray();
        bool[] turned = new bool[bodies.Length];
        for (int t = 0; t < 6; t++)
        {
            Program.Run("wait 0.5");
            for (int i = 0; i < bodies.Length; i++) turned[i] |= bodies[i].eulerAngles.y != facing[i];
        }
        Assert.Equal(new[] { true, true }, turned);
        Program.Run("wait 13");
        string end = Program.Run("show");
        int alive = Regex.Matches(end, "enemy Goblin").Count;
        int killed = 6 - alive - (20 - Number(end, @"HUD/Healthy: (\d+)"));
        Assert.True(killed >= 3, end);
        Assert.Equal(money + bonus + killed * Resources.Load<EnemyData>("Enemies/Goblin").costDie, Number(end, @"HUD/Money: (\d+)"));
    }
}
