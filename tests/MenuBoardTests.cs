using System;
using System.IO;
using System.Linq;
using tower;
using UnityEngine;
using Xunit;

public class MenuBoardTests : PlayerTest
{
    [Fact]
    public void GemsUnlockTheWizardForUseAndStarsBuyATowerLevelThatPlayStartsFrom()
    {
        // Progress of two won maps: 600 gems, 6 level-1 stars in the tower budget, and map 1's tutorial played once.
        string data = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), "{\"Gems\":600,\"StarsOfMap1Level1\":3,\"StarsOfMap2Level1\":3,\"CountStarUpgradeTower\":6,\"SkipMap1\":1}");
        Program.Start(data);
        foreach (string command in new[] { "tap Play", "wait 5", "tap Heroes", "wait 1", "tap Hero2", "tap Unlock" })
            Program.Run(command);
        Assert.Contains("text BoardConfirm/Describe: Unlock this hero for\n<size=4.5><color=white>500 gems?", Program.Run("show"));

        // OK pays and closes the question; the bought hero can then be put in use, and the avatar shows it.
        foreach (string command in new[] { "tap BoardConfirm/OK", "wait 1", "tap Select" })
            Program.Run(command);
        string heroes = Program.Run("show");
        Assert.DoesNotContain("board BoardConfirm", heroes);
        Assert.Contains("text BoardHero/Selected: In use", heroes);
        Assert.Contains("text UIMenu/Gems: 100", heroes);
        Assert.Equal(hero.TypeHero.heroWizart, StaticData.heroUsed);
        Assert.Equal("IconHeroWizart", UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().First(r => r.name == "Avatar").sprite.name);

        foreach (string command in new[] { "tap BoardHero/Close", "wait 1", "tap Towers", "wait 1", "tap towerArcher/Level1", "tap Upgrade", "wait 1" })
            Program.Run(command);
        string towers = Program.Run("show");
        Assert.Contains("text BoardTower/Stars: 2", towers);
        Assert.Contains("text BoardTower/Own: Owned", towers);
        Assert.Equal(1, StaticData.GetLevelTower(TypeTower.towerArcher));

        // In play on map 1, the archer tower built there starts from the level bought.
        foreach (string command in new[] { "tap BoardTower/Close", "wait 1", "tap Map1", "tap Level1", "tap Play", "wait 14", "tap Skip", "wait 1",
            "tap towerArcher", "tap TowerLand1", "wait 1" })
            Program.Run(command);
        Assert.Contains("tower towerArcher level 1 on TowerLand1", Program.Run("show"));
        Assert.Equal(1, UnityEngine.Object.FindObjectsOfType<Tower_Control>().Single(t => t.name.StartsWith("TowerArcher")).LevelInit);
    }
}
