/*
 * Tower contracts split by concern: data (type, level, two extra levels and data per level),
 * actions on the land it stands on, and hell fire. ITowerSoldier adds soldier data per level.
 */
using tower;
using UnityEngine;

public interface ITower_Data
{
    TypeTower TypeTower { get; }
    int Level { get; set; }
    int LevelExtra1 { get; set; }
    int LevelExtra2 { get; set; }
    TowerData GetDataWithLevel(int level);
    TowerData towerData { get; }
}

public interface ITower_Action
{
    ITowerLand iTowerLand { get; set; }
    IAdditionManager iAdditionMoveSoldierManager { get; }
    void Action();
    Vector3 position { get; }
    void DestroyTower();
}

public interface ITower_HellFire
{
    void HellFire(float timeHellFire, int index);
}

public interface ITower : ITower_Data, ITower_Action, ITower_HellFire
{
}

public interface ITowerSoldier : ITower
{
    SoldierData GetDataSoldierWithLevel(int level);
}
