/*
 * Cannon tower controller that turns on the extra attacks as the level rises. Setting Level to 4
 * starts the around attack and setting it to 5 starts the super rocket, each only when the
 * previous level was 3 or lower. Both components are fetched in Awake, so they must sit on the
 * same GameObject.
 */
using UnityEngine;

namespace tower
{
    public class TowerCannon_Control : Tower_Control
    {
        TowerCannon_AroundAttack towerCannon_AroundAttack;
        TowerCannon_SuperRocket towerCannon_SuperRocket;
        protected override void Awake()
        {
            base.Awake();
            towerCannon_SuperRocket = GetComponent<TowerCannon_SuperRocket>();
            towerCannon_AroundAttack = GetComponent<TowerCannon_AroundAttack>();

        }
        public override int Level
        {
            get
            {
                return base.Level;
            }
            set
            {
                // Read before the base setter runs, so the check below sees the level as it was
                // before the change.
                int oldLevel = Level;
                base.Level = value;
                if (oldLevel <= 3)
                {
                    if (value == 4)
                        towerCannon_AroundAttack.AroundAttackAction();
                    if (value == 5)
                        towerCannon_SuperRocket.SuperRocketAction();
                }
            }
        }
        public override void DestroyTower()
        {
            base.DestroyTower();
        }
    }
}
