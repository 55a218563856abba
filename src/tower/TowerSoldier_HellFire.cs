/*
 * Extends the base hell-fire action of a soldier tower so that every soldier listed on the tower
 * also gets a hell-fire shield for the same duration.
 */
using System.Collections.Generic;
using UnityEngine;

namespace tower
{
    public class TowerSoldier_HellFire : Tower_HellFire
    {
        private TowerSoldier_Control towerSoldier_Control;
        protected override void Awake()
        {
            base.Awake();
            towerSoldier_Control = GetComponent<TowerSoldier_Control>();
        }
        public override void HellFire(float timeHellFire, int index)
        {
            base.HellFire(timeHellFire, index);
            List<ISoldier> listS = towerSoldier_Control.ListISoldier;
            for (int i=0;i< listS.Count;i++)
            {
                listS[i].CallShieldHellFire(timeHellFire);
            }
        }
    }
}
