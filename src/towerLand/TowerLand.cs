/*
 * Acts as the ITowerLand entry point for a build plot, fetching sibling components in Awake and
 * forwarding each call to one of them. Building goes to TowerLand_BuildTower; the tower list,
 * range and cost to TowerLand_Data; range visuals to TowerLand_Display; soldiers to
 * TowerLand_SoldierData; hints to TowerLand_Hint; and hell fire to TowerLand_HellFire. Towers
 * stack on one plot up to StaticSetup.maxCountCombineTower. Selling pays out a third of the
 * accumulated cost, then resets every component.
 */
using System.Collections.Generic;
using tower;
using UnityEngine;

namespace towerLand
{
    public class TowerLand : MonoBehaviour, ITowerLand
    {
        private TowerLand_BuildTower towerLand_BuildTower;
        private TowerLand_Data towerLand_Data;
        private TowerLand_Display towerLand_Display;
        private TowerLand_SoldierData towerLand_SoldierData;
        private TowerLand_HellFire towerLand_HellFire;
        private TowerLand_Hint towerLand_Hint;
        public GameObject towerLand { get { return gameObject; } }
        /// <summary>
        /// The list is created in TowerLand_Data.Awake, so this returns null before that runs.
        /// </summary>
        public List<ITower> listTower { get { return towerLand_Data.listTower; } }
        public Vector3 position { get { return towerLand_Data.postion; } }

        private void Awake()
        {
            towerLand_BuildTower = GetComponent<TowerLand_BuildTower>();
            towerLand_Data = GetComponent<TowerLand_Data>();
            towerLand_Display = GetComponent<TowerLand_Display>();
            towerLand_SoldierData = GetComponent<TowerLand_SoldierData>();
            towerLand_Hint = GetComponent<TowerLand_Hint>();
            towerLand_HellFire = GetComponent<TowerLand_HellFire>();
        }
        public void BuildTower(GameObject tower)
        {
            // A build request that fails CanBuild is dropped with no signal to the caller.
            if (CanBuild(tower.GetComponent<ITower>().TypeTower))
            {
                towerLand_BuildTower.BuildTower(tower);
            }
        }
        public void HintBuild(TypeTower typeTower, bool hint)
        {
            towerLand_Hint.HintBuild(typeTower, hint);
        }
        public void HintHellFire(bool hint)
        {
            towerLand_Hint.HintHellFire(hint);
        }
        public void HintUpgrade(bool hint)
        {
            towerLand_Hint.HintUpgrade(hint);
        }
        public bool CanBuild(TypeTower typeTower)
        {
            // A plot accepts another tower while fewer than maxCountCombineTower are stacked and
            // the type is not in the plot's block list.
            return listTower.Count < StaticSetup.maxCountCombineTower && !towerLand_Data.ListTowerBlock.Contains(typeTower);
        }
        /// <summary>
        /// Setting the range stores the value, fires onChangeRanger and resizes the range sprite in
        /// one step.
        /// </summary>
        public float ranger { get { return towerLand_Data.ranger; } set { towerLand_Data.ranger = value; towerLand_Display.ranger = value; } }
        public System.Action<float> onChangeRanger {get { return towerLand_Data.onChangeRanger; } set { towerLand_Data.onChangeRanger = value; } }
        /// <summary>
        /// Write-only: only the display keeps the next range.
        /// </summary>
        public float nextRanger { set { towerLand_Display.nextRanger = value; } }
        public void ShowRanger(bool show) { towerLand_Display.ShowRanger(show); }
        public void ShowNextRanger(bool show) { towerLand_Display.ShowNextRanger(show); }
        public void ScaleRanger(float r1, float r2) { towerLand_Display.ScaleRanger(r1, r2); }
        public void EnableShadow(bool enable) { towerLand_Display.EnableShadow(enable); }
        public void AddSoldier(ISoldier iSoldier)
        {
            towerLand_SoldierData.AddSoldier(iSoldier);
        }
        public void RemoveSoldier(ISoldier iSoldier)
        {
            towerLand_SoldierData.RemoveSoldier(iSoldier);
        }
        public void SelectAllSoldier(bool selected)
        {
            // Selecting soldiers also shows or hides the plot's range circle.
            ShowRanger(selected);
            towerLand_SoldierData.SelectAllSoldier(selected);
        }
        public Vector3 posFlagSoldier { get { return towerLand_SoldierData.posFlagSoldier; } set { towerLand_SoldierData.posFlagSoldier = value; } }
        public bool hasSoldier { get { return towerLand_SoldierData.ListSoldier.Count > 0; } }
        public void SellTower()
        {
            // Money is paid first because costSell reads cost, and TowerLand_Data.ResetParam sets
            // cost back to 0.
            Extension.gamePlay_Control(this).Money += costSell;
            towerLand_BuildTower.DestroyAllTower();
            towerLand_Display.ResetParam();
            towerLand_Data.ResetParam();
            towerLand_SoldierData.ResetParam();
            towerLand_HellFire.ResetParam();
            towerLand_Hint.ResetParam();
        }
        public int cost { get { return towerLand_Data.cost; } set { towerLand_Data.cost = value; } }
        /// <summary>
        /// Integer division rounds down: a cost of 250 sells for 83.
        /// </summary>
        public int costSell { get { return cost / 3; } }
        public bool CanHellFire()
        {
            // Hell fire needs at least one tower on the plot.
            return listTower.Count > 0;
        }
        public void HellFire(float timeHellFire)
        {
            towerLand_HellFire.HellFire(timeHellFire);
        }
        public bool isHellFire { get { return towerLand_HellFire.isHellFire; } }
    }
}
