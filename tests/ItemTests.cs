/*
 * Starts map 4 from a save file with two bombs, drops one bomb just ahead of a goblin, and checks
 * the result through the text that show prints. Goblins near the bomb die and each pays its death
 * cost. The player's health stays at 20. The bomb count falls from 2 to 1, and after quit the
 * saved count is 1.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ItemTests : PlayerTest
{
    [Fact]
    public void OnMapFourABombDroppedOnTheEnemiesKillsThemAndItsSavedCountDropsByOne()
    {
        // A data folder with maps 1 to 3 won and two bombs bought.
        string data = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), "{\"MapCurrent\": 4, \"OldMapCurrent\": 4, \"StarsOfMap1Level1\": 3, "
            + "\"StarsOfMap2Level1\": 3, \"StarsOfMap3Level1\": 3, \"OwnItemBomb\": 2}");
        Program.Start(data);
        foreach (string command in new[] { "tap Play", "wait 5", "tap Map4", "tap Level1", "tap Play", "wait 7", "tap NextWave(Clone)", "tap NextWave(Clone)", "wait 6" })
            Program.Run(command);
        string before = Program.Run("show");
        Assert.Contains("text HUD/ItemBar/Items/Bomb/Count: 2", before);

        // The bomb goes just ahead of the first enemy in view; it explodes on its clip's event once dropped.
        Match enemy = Regex.Matches(before, @"enemy Goblin \((-?[\d.]+), (-?[\d.]+)\)").Cast<Match>()
            .First(m => Math.Abs(double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)) < 8);
        // Half a unit to the right of that goblin, with its y kept as printed. A goblin shown at x
        // -3.2 gets the bomb at -2.7. Invariant culture keeps the dot as the decimal mark in any
        // locale.
        double x = double.Parse(enemy.Groups[1].Value, CultureInfo.InvariantCulture) + 0.5;
        Program.Run("drag Bomb " + x.ToString(CultureInfo.InvariantCulture) + "," + enemy.Groups[2].Value);
        Program.Run("wait 1");
        string after = Program.Run("show");
        int killed = Regex.Matches(before, "enemy Goblin").Count - Regex.Matches(after, "enemy Goblin").Count;
        Assert.True(killed >= 1, after);
        // The trailing newline keeps 20 from matching a longer number such as 200.
        Assert.Contains("text HUD/Healthy: 20\n", after);
        // Each kill must pay exactly the goblin's costDie: with 2 kills and a cost of 7, money
        // must rise by 14.
        Assert.Equal(Number(before, @"HUD/Money: (\d+)") + killed * Resources.Load<EnemyData>("Enemies/Goblin").costDie, Number(after, @"HUD/Money: (\d+)"));
        Assert.Contains("text HUD/ItemBar/Items/Bomb/Count: 1", after);

        Program.Run("quit");
        // Spaces are removed so the check holds whether or not the saved file puts a space after
        // the colon.
        Assert.Contains("\"OwnItemBomb\":1", File.ReadAllText(Path.Combine(data, "PlayerPrefs.json")).Replace(" ", ""));
    }
}
