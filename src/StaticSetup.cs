/*
 * Static values shared game-wide, readable and writable without an instance.
 */
using UnityEngine;

public class StaticSetup
{
    public static float towerHeight = 0.35f;
    public static int maxCountCombineTower = 2;
}
