/*
 * Gives melee soldiers their stats from the owning tower: each level change replaces armyData with
 * the tower's data for that level.
 */
using UnityEngine;

namespace soldier
{
    public class SoldierMelee_Data : Soldier_Data
    {
        private Soldier_Control soldier_Control;
        protected override void Awake()
        {
            base.Awake();
            soldier_Control = GetComponent<Soldier_Control>();
        }
        public override void SetDataWithLevel(int level)
        {
            armyData = soldier_Control.iTowerSoldier.GetDataSoldierWithLevel(level);
        }
    }
}
