/*
 * Wizard tower controller that turns on extra powers by level. Setting Level to 4 starts the heal
 * aura and setting it to 5 starts the ghost attack, each only when the previous level was 3 or
 * lower. DestroyTower runs the base teardown and then stops both.
 */
using UnityEngine;

namespace tower
{
    public class TowerWizart_Control : Tower_Control
    {
        TowerWizart_Heal towerWizart_Heal;
        TowerWizart_GhostAttack towerWizart_GhostAttack;
        protected override void Awake()
        {
            base.Awake();
            towerWizart_Heal = GetComponent<TowerWizart_Heal>();
            towerWizart_GhostAttack = GetComponent<TowerWizart_GhostAttack>();
        }
        public override int Level
        {
            get
            {
                return base.Level;
            }
            set
            {
                // Read before the base setter runs, so the comparison sees the old level.
                int oldLevel = Level;
                base.Level = value;
                if (oldLevel <= 3) {
                    if (value == 4)
                        towerWizart_Heal.HealAction();
                    if (value == 5)
                        towerWizart_GhostAttack.GhostAction();
                }
            }
        }
        public override void DestroyTower()
        {
            base.DestroyTower();
            towerWizart_Heal.ResetParam();
            towerWizart_GhostAttack.ResetParam();
        }
    }
}
