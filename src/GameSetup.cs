/*
 * Holds session state in statics. Feature unlocks are derived from the current map number:
 * upgrades open after map 1, the hero after map 2, and items and hellfire after map 3.
 */
using UnityEngine;

public class GameSetup {
    public static int level = 1;
    public static int map = 1;
    public static int Healthy = 20;
    public static int Money = 300;
    public static bool openHellFire { get { return map > 3; } }
    public static bool openItem { get { return map > 3; } }
    public static bool openHero { get { return map > 2; } }
    /// <summary>
    /// Builds a new array on each read. Map 1 enables the first two towers, map 2 the first three,
    /// and any other map all four.
    /// </summary>
    public static bool[] openTowers {
        get {
            if (map == 1) return new bool[] { true, true, false, false };
            if (map == 2) return new bool[] { true, true, true, false };
            return new bool[] { true, true, true, true };
        }
    }
    public static bool openUpgrade {
        get {
            return map > 1;
        }
    }
    public static hero.TypeHero heroUsed {
        get {
            // Map 2 always uses the archer, ignoring the saved choice.
            if (map == 2) {
                return hero.TypeHero.heroArcher;
            }
            return StaticData.heroUsed;
        }
    }
}
