/*
 * Exposes a tower through the ITower, ITower_Data, ITower_Action and ITower_HellFire interfaces.
 * Every member is passed to the Tower_Control on the same object, found in Awake, and the
 * component adds its own world position. Setting Level here runs Tower_Control's full level
 * change: data, display, land range and upgrade sound. Changing the extra counters here changes
 * what GetDataWithLevel returns for levels 4 and 5.
 */
using System;
using soldier;
using UnityEngine;

namespace tower
{
public class Tower_Sub : MonoBehaviour, ITower, ITower_Data, ITower_Action, ITower_HellFire
{
    private Tower_Control tower_Control;

    protected virtual void Awake()
    {
        tower_Control = GetComponent<Tower_Control>();
    }

    public ITowerLand iTowerLand { get => tower_Control.iTowerLand; set => tower_Control.iTowerLand = value; }
    public int Level { get => tower_Control.Level; set => tower_Control.Level = value; }
    public int LevelExtra1 { get => tower_Control.LevelExtra1; set => tower_Control.LevelExtra1 = value; }
    public int LevelExtra2 { get => tower_Control.LevelExtra2; set => tower_Control.LevelExtra2 = value; }
    public TowerData towerData => tower_Control.towerData;
    public TypeTower TypeTower => tower_Control.TypeTower;
    public IAdditionManager iAdditionMoveSoldierManager { get => tower_Control.iAdditionMoveSoldierManager; set => tower_Control.iAdditionMoveSoldierManager = value; }
    public TowerData GetDataWithLevel(int level)
    {
        return tower_Control.GetDataWithLevel(level);
    }

    public void Action()
    {
        tower_Control.Action();
    }

    public Vector3 position => transform.position;

    public void DestroyTower()
    {
        tower_Control.DestroyTower();
    }

    public void HellFire(float timeHellFire, int index)
    {
        tower_Control.HellFire(timeHellFire,index);
    }
}
}
