/*
 * Static persistence layer. Each member reads or writes a SavePrefs key made of a fixed prefix
 * plus the hero, tower, item, map or level, with defaults used when the key is absent. Hero
 * progress links experience, level and skill points. SetExpExtra turns experience into levels,
 * SetLevelHero grants three points per level, and an unset points key defaults to level times
 * three. Level-1 map stars feed countStarUpgradeTower through SetStarOfMap, and tower upgrade
 * costs are measured against that count.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaticData {
    public static hero.TypeHero heroUsed {
        get {
            // Stored as the enum's integer; with no saved key it returns the value 0.
            return (hero.TypeHero)SavePrefs.GetInt("HeroUse", 0);
        }
        set {
            SavePrefs.SetInt("HeroUse", (int)value);
        }
    }

    public static bool IsUnlockHero(hero.TypeHero typeHero) {
        int defaultValue = 0;
        // The archer defaults to 1, so it counts as unlocked before any key exists. Every other
        // hero needs UnlockHero.
        if (typeHero == hero.TypeHero.heroArcher) defaultValue = 1;
        return SavePrefs.GetInt("UnlockHero" + typeHero.ToString(), defaultValue) == 1;
    }
    public static void UnlockHero(hero.TypeHero typeHero) {
        SavePrefs.SetInt("UnlockHero" + typeHero.ToString(), 1);
    }
    public static int GetLevelHero(hero.TypeHero typeHero) {
        return SavePrefs.GetInt("LevelHero" + typeHero.ToString(), 1);
    }
    /// <summary>
    /// Reads the old level before storing the new one, so points shift by three per level of
    /// difference. Going from 1 to 3 with 2 points leaves 8; lowering the level subtracts points.
    /// </summary>
    public static void SetLevelHero(hero.TypeHero typeHero, int level) {
        int value = GetPointUpgradeSkillHero(typeHero);
        SetPointUpgradeSkillHero(typeHero, value + (level - GetLevelHero(typeHero)) * 3);
        SavePrefs.SetInt("LevelHero" + typeHero.ToString(), level);
    }

    /// <summary>
    /// Both heroes share one table, which is rebuilt on each call. Level n costs entry n-1: level 1
    /// costs 1000 and level 12 costs 320000. Each level past 12 costs 999999.
    /// </summary>
    public static int GetExpForLevel(hero.TypeHero typeHero, int level) {
        Dictionary<hero.TypeHero, int[]> dicExp = new Dictionary<hero.TypeHero, int[]>();
        dicExp.Add(hero.TypeHero.heroArcher, new int[] { 1000, 5000, 15000, 30000, 50000, 75000, 105000, 140000, 180000, 225000, 275000, 320000 });
        dicExp.Add(hero.TypeHero.heroWizart, new int[] { 1000, 5000, 15000, 30000, 50000, 75000, 105000, 140000, 180000, 225000, 275000, 320000 });

        if (level <= 12)
            return dicExp[typeHero][level - 1];
        return 999999;
    }

    public static int GetExpExtra(hero.TypeHero typeHero) {
        return SavePrefs.GetInt("ExpExtra" + typeHero.ToString(), 0);
    }

    /// <summary>
    /// Spends stored exp on level-ups. Each step costs its own level's exp; only an exact match
    /// stops without levelling.
    /// </summary>
    public static void SetExpExtra(hero.TypeHero typeHero, int value) {
        int levelHero = GetLevelHero(typeHero);
        int expForLevel = GetExpForLevel(typeHero, levelHero);

        // At level 1 (cost 1000, then 5000), a value of 2500 gives one level-up and leaves 1500.
        while (value > expForLevel) {
            value -= expForLevel;
            levelHero++;
            expForLevel = GetExpForLevel(typeHero, levelHero);
        }

        // Called even when no level was gained; the level difference is then zero and skill points
        // stay the same.
        SetLevelHero(typeHero, levelHero);
        SavePrefs.SetInt("ExpExtra" + typeHero.ToString(), value);
    }
    public static int GetLevelSkillHero(hero.TypeHero typeHero, int skillIndex) {
        return SavePrefs.GetInt("LevelSkillHero" + typeHero.ToString() + skillIndex.ToString(), 0);
    }
    public static void SetLevelSkillHero(hero.TypeHero typeHero, int skillIndex, int level) {
        SavePrefs.SetInt("LevelSkillHero" + typeHero.ToString() + skillIndex.ToString(), level);
    }
    public static int GetPointUpgradeSkillHero(hero.TypeHero typeHero) {
        // With no saved key, the count follows the current level: a level 4 hero reports 12
        // points.
        return SavePrefs.GetInt("PointUpgradeSkillHero" + typeHero.ToString(), StaticData.GetLevelHero(typeHero) * 3);
    }
    public static void SetPointUpgradeSkillHero(hero.TypeHero typeHero, int count) {
        SavePrefs.SetInt("PointUpgradeSkillHero" + typeHero.ToString(), count);
    }

    public static string linkFB {
        get {
            return "fb://page/000000000000000";
        }
    }
    public static string linkGame {
        get {
            return "https://play.google.com/store/apps/details?id=com.example.towerdefense";
        }
    }
    public static string linkMoreGame {
        get {
            return "https://play.google.com/store/apps/dev?id=0000000000000000000";
        }
    }
    /// <summary>
    /// Every write is logged. A value that was never set reads as "no data".
    /// </summary>
    public static string dateTimeBackup {
        set {
            Debug.Log(value);
            SavePrefs.SetString("datebackup", value);
        }
        get {
            return SavePrefs.GetString("datebackup", "no data");
        }
    }

    public static int iconIndex {
        get {
            return SavePrefs.GetInt("IconNational", 0);
        }
        set {
            SavePrefs.SetInt("IconNational", value);
        }
    }
    public static int score {
        set {
            SavePrefs.SetInt("ScoreRank", value);
        }

        get {
            return SavePrefs.GetInt("ScoreRank", 0);
        }
    }
    /// <summary>
    /// Upper bound of the map loop in GetStars.
    /// </summary>
    public static int maxMap {
        get {
            return 20;
        }
    }
    public static int mapCurrent {
        get {
            // Starts at 1. StarLevel treats maps below this value as passed.
            return SavePrefs.GetInt("MapCurrent", 1);
        }
        set {
            SavePrefs.SetInt("MapCurrent", value);
        }
    }
    public static int Gems {
        get {
            return SavePrefs.GetInt("Gems", 0);
        }
        set {
            SavePrefs.SetInt("Gems", value);
        }
    }

    /// <summary>
    /// Sums one level's stars over maps 1 to maxMap; a map never played adds 0.
    /// </summary>
    public static int GetStars(int level) {
        int counter = 0;
        for (int i = 0; i < maxMap; i++) {
            counter += GetStarOfMap(i + 1, level);
        }
        return counter;
    }

    public static int GetStarOfMap(int map, int level) {
        return SavePrefs.GetInt("StarsOfMap" + map + "Level" + level, 0);
    }
    public static void SetStarOfMap(int map, int level, int value) {
        int oldStar = GetStarOfMap(map, level);
        SavePrefs.SetInt("StarsOfMap" + map + "Level" + level, value);
        // Only level-1 stars bank upgrade stars, and only the change counts. Raising a map from 2
        // to 3 stars adds 1; lowering it subtracts.
        if (level == 1) {
            countStarUpgradeTower += (value - oldStar);
        }
    }

    public static int GetLevelMap(int map) {
        return SavePrefs.GetInt("LevelMap" + map, 1);
    }
    public static void SetLevelMap(int map, int level) {
        SavePrefs.SetInt("LevelMap" + map, level);
    }

    public static void SetLevelTower(tower.TypeTower typeTower, int level) {
        SavePrefs.SetInt("LevelTower" + typeTower, level);
    }
    public static int GetLevelTower(tower.TypeTower typeTower) {
        // A tower with no saved key is at level 0.
        return SavePrefs.GetInt("LevelTower" + typeTower, 0);
    }

    public static int countStarUpgradeTower {
        get {
            return SavePrefs.GetInt("CountStarUpgradeTower", 0);
        } set {
            SavePrefs.SetInt("CountStarUpgradeTower", value);
        }
    }
    /// <summary>
    /// Returns the four tower types in a fixed order, as a new list on each read.
    /// </summary>
    public static List<tower.TypeTower> allTowers {
        get {
            return new List<tower.TypeTower>() {
                tower.TypeTower.towerSoldier,
                tower.TypeTower.towerArcher,
                tower.TypeTower.towerWizart,
                tower.TypeTower.towerCannon
            };
        }
    }
    public static int GetStarToUpgradeAllTower(int level) {
        // Total of GetStarToUpgradeTower over levels 1 to level. For 3 that is 4+5+6 = 15, which
        // equals 4*3 + 3.
        return 4 * level + ((level - 1) * level) / 2;
    }
    public static int GetStarToUpgradeTower(int level) {
        // Reaching a level costs that level plus 3: level 1 costs 4 and level 2 costs 5.
        return 4 + (level - 1);
    }

    public static void SetOwnItem(TypeItem typeItem, int count) {
        SavePrefs.SetInt("OwnItem" + typeItem.ToString(), count);
    }
    public static int GetOwnItem(TypeItem typeItem) {
        return SavePrefs.GetInt("OwnItem" + typeItem.ToString(), 0);
    }

    public static string playerName {
        get {
            // The default is worked out on every read, even when a name is saved. It is the
            // signed-in Google Play user name if there is one, otherwise the localized "yourName"
            // text.
            return SavePrefs.GetString("PlayerName", GooglePlaySerivceManager.Instance != null && GooglePlaySerivceManager.Instance.IsSignIn() ? GooglePlaySerivceManager.Instance.GetUser().userName : language.LanguageManager.GetText("yourName"));
        } set {
            SavePrefs.SetString("PlayerName", value);
        }
    }
}
