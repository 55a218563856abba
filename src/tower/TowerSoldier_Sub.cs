/*
 * Gives a soldier tower the ITowerSoldier interface. TowerSoldier_Action hands the tower's
 * ITowerSoldier to each soldier it creates, and soldier data lookups go on to
 * TowerSoldier_Control.
 */
using UnityEngine;

namespace tower
{
    public class TowerSoldier_Sub : Tower_Sub, ITowerSoldier
    {
        private TowerSoldier_Control towerSoldier_Control;
        protected override void Awake()
        {
            base.Awake();
            towerSoldier_Control = GetComponent<TowerSoldier_Control>();
        }
        public SoldierData GetDataSoldierWithLevel(int level)
        {
            return towerSoldier_Control.GetDataSoldierWithLevel(level);
        }
    }
}
