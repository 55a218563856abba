/*
 * Cannon strike for the basic attack loop. Each attack passes the target to the TowerCannon_Level
 * for the current level, with damage raised 1.15 times from LevelInit 1, splash radius raised from
 * 0.5 to 0.75 from LevelInit 2, and a stun roll through StaticFunc.RandomProbability(20) once
 * LevelInit passes 2.
 */
using UnityEngine;

namespace tower
{
    public class TowerCannon_Action : TowerAttack_Action
    {
        [SerializeField] TowerCannon_Level[] towerCannon_Levels;
        int level { get { return tower_Control.Level; } }
        float damage { get { return tower_Control.towerData.damage * xDamageHellFire * (tower_Control.LevelInit > 0 ? 1.15f : 1f); } }
        float rangerCannon { get { return 0.5f * (tower_Control.LevelInit > 1 ? 1.5f : 1f); } }
        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            bool stun = tower_Control.LevelInit > 2 && StaticFunc.RandomProbability(20);
            towerCannon_Levels[level - 1].Attack(tower_Control.Level,opponent, layerOpponent,damage, rangerCannon, stun,null);           
        }
    }
}
