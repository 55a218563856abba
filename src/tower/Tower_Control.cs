/*
 * Central tower component that finds its sibling Tower_Data, Tower_Action, Tower_Display and
 * Tower_HellFire in Awake and routes calls to them. Land, type, data and extra-level counters live
 * in Tower_Data and are only passed through. Setting Level first loads that level's data and
 * switches the displayed model. It then widens the land's range if the new one is larger, and
 * stores the level last. As a result, towerData already matches when Tower_Data.Level plays its
 * upgrade sound.
 */
using System;
using soldier;
using UnityEngine;

namespace tower
{
public class Tower_Control : MonoBehaviour
{
    private Tower_Data tower_Data;
    private Tower_Action tower_Action;
    private Tower_Display tower_Display;
    private Tower_HellFire tower_HellFire;

    protected virtual void Awake()
    {
        tower_Data = GetComponent<Tower_Data>();
        tower_Action = GetComponent<Tower_Action>();
        tower_Display = GetComponent<Tower_Display>();
        tower_HellFire = GetComponent<Tower_HellFire>();
    }

    public ITowerLand iTowerLand { get => tower_Data.iTowerLand; set => tower_Data.iTowerLand = value; }
    public IAdditionManager iAdditionMoveSoldierManager { get => tower_Data.iAdditionMoveSoldierManager; set => tower_Data.iAdditionMoveSoldierManager = value; }
    public TypeTower TypeTower => tower_Data.TypeTower;

    public TowerData GetDataWithLevel(int level)
    {
        return tower_Data.GetDataWithLevel(level);
    }

    public TowerData towerData => tower_Data.towerData;

    public virtual int Level 
    {
        get => tower_Data.Level;
        set
        {
            // GetDataWithLevel reads the LevelExtra counters, so set them before setting Level to
            // 4 or 5.
            tower_Data.towerData = GetDataWithLevel(value);
            tower_Display.SetTowerWithLevel(value);
            if (iTowerLand != null)
            {
                // The land's range only grows. With a land range of 3, a tower range of 2.5 keeps
                // 3, while a tower range of 4 makes it 4.
                iTowerLand.ranger = iTowerLand.ranger > towerData.ranger ? iTowerLand.ranger :  towerData.ranger;
            }
            tower_Data.Level = value;
        }
    }

    public int LevelExtra1
    {
        get => tower_Data.LevelExtra1;
        set => tower_Data.LevelExtra1 = value;
    }

    public int LevelExtra2
    {
        get => tower_Data.LevelExtra2;
        set => tower_Data.LevelExtra2 = value;
    }

    public int LevelInit => tower_Data.LevelInit;

    public void Action()
    {
        tower_Action.Action();
    }

    public virtual void DestroyTower()
    {
        gameObject.SetActive(false);
    }

    public void HellFire(float timeHellFire, int index)
    {
        tower_HellFire.HellFire(timeHellFire, index);
    }
}
}
