/*
 * Builds default values for every saved preference key, grouped by int, string and float. The int
 * keys cover per-map stars and selected level, per-hero unlock, level, exp and skill levels,
 * per-tower levels, per-item counts, and general values such as gems. Each key is a prefix joined
 * to a number or enum name, so every key must be unique or Dictionary.Add throws.
 */
using language;
using System;
using System.Collections.Generic;
using UnityEngine;

public class KeyPrefs : MonoBehaviour
{
    public static Dictionary<string, int> GetDictionaryKeyInt()
    {
        Dictionary<string, int> dictionary = new Dictionary<string, int>();

        dictionary.Add("AcceptGame", 1);
        dictionary.Add("Language", 0);

        // Maps are numbered 1 to maxMap, each with three levels; for example, map 2 gives
        // StarsOfMap2Level1 through StarsOfMap2Level3.
        for (int i = 1; i <= StaticData.maxMap; i++)
        {
            for (int j = 1; j <= 3; j++)
            {
                dictionary.Add("OldStarsOfMap" + i + "Level" + j, 0);
                dictionary.Add("StarsOfMap" + i + "Level" + j, 0);
            }
            dictionary.Add("LevelMap" + i, 1);
        }

        dictionary.Add("OldMapCurrent", 0);

        dictionary.Add("HeroUse", 0);

        int maxHeroes = Enum.GetValues(typeof(hero.TypeHero)).Length;

        for (int i = 0; i < maxHeroes; i++)
        {
            hero.TypeHero typeHero = (hero.TypeHero)i;

            int canUse = 0;

            // Only the first hero in the enum starts unlocked.
            if (i == 0)
            {
                canUse = 1;
            }

            dictionary.Add("UnlockHero" + typeHero, canUse);

            dictionary.Add("LevelHero" + typeHero, 1);
            dictionary.Add("ExpExtra" + typeHero, 0);
            // The default upgrade points are three per current hero level, read from StaticData
            // when the dictionary is built.
            dictionary.Add("PointUpgradeSkillHero" + typeHero, StaticData.GetLevelHero(typeHero) * 3);

            for (int j = 0; j < 3; j++)
                dictionary.Add("LevelSkillHero"+ typeHero.ToString() + j.ToString(), 0);
        }

        dictionary.Add("MapCurrent", 1);

        dictionary.Add("Gems", 0);
        dictionary.Add("CountStarUpgradeTower", 0);

        dictionary.Add("IconNational", 0);

        dictionary.Add("ScoreRank", 0);

        int maxTower = Enum.GetValues(typeof(tower.TypeTower)).Length;
        for (int i = 0; i < maxTower; i++)
            dictionary.Add("LevelTower" + (tower.TypeTower)i, 0);

        int maxItems = Enum.GetValues(typeof(TypeItem)).Length;
        for (int i = 0; i < maxItems; i++)
            dictionary.Add("OwnItem" + (TypeItem)i, 0);


        return dictionary;
    }

    public static Dictionary<string, string> GetDictionaryKeyString()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();

        dictionary.Add("PlayerName", LanguageManager.GetText("yourName"));

        return dictionary;
    }

    public static Dictionary<string, float> GetDictionaryKeyFloat()
    {
        Dictionary<string, float> dictionary = new Dictionary<string, float>();

        dictionary.Add("VolumeSound", 1);
        dictionary.Add("VolumeMusic", 1);

        return dictionary;
    }
}
