/*
 * Soldier-tower variant of Tower_Control. It ties level changes and tower destruction to the
 * soldiers held by TowerSoldier_Action, and forwards soldier data lookups to
 * TowerSoldier_DataSoldier.
 */
using System.Collections.Generic;
using UnityEngine;

namespace tower
{
    public class TowerSoldier_Control : Tower_Control
    {
        private TowerSoldier_Action towerSoldier_Action;
        private TowerSoldier_DataSoldier towerSoldier_DataSoldier;
        protected override void Awake()
        {
            base.Awake();
            towerSoldier_Action = GetComponent<TowerSoldier_Action>();
            towerSoldier_DataSoldier = GetComponent<TowerSoldier_DataSoldier>();
        }
        public override int Level
        {
            get
            {
                return base.Level;
            }

            set
            {
                // The soldier level is set first, so soldiers created by CreateFullSoldier below
                // already get the new level.
                towerSoldier_Action.LevelSoldier = value;
                // Any level above 1 refills missing soldiers at once and cancels pending respawns.
                if (value > 1)
                {
                    towerSoldier_Action.CreateFullSoldier();
                }
                base.Level = value;
            }
        }
        public SoldierData GetDataSoldierWithLevel(int level)
        {
            return towerSoldier_DataSoldier.GetDataSoldierWithLevel(level);
        }
        public override void DestroyTower()
        {
            base.DestroyTower();
            // Soldiers are destroyed after the base tower teardown.
            towerSoldier_Action.DestroyAllSoldier();
        }
        public List<ISoldier> ListISoldier { get { return towerSoldier_Action.ListISoldier; } }
    }
}
