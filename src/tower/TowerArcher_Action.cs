/*
 * Fires archer attacks through the TowerArcher_Level for the tower's current level. Damage is
 * scaled by xDamageHellFire, and timeAttack is multiplied by 1.15 once LevelInit is above 0.
 */
using UnityEngine;

namespace tower
{
public class TowerArcher_Action : TowerAttack_Action
{
    [SerializeField] private TowerArcher_Level[] towerArcher_Levels;

    private int level => tower_Control.Level;
    private float damage => tower_Control.towerData.damage * xDamageHellFire;
    protected override float timeAttack => base.timeAttack * ((tower_Control.LevelInit > 0 ? 1.15F : 1f));

    protected override void AttackOpponent(GameObject opponent)
    {
        base.AttackOpponent(opponent);
        // Uses fire arrows (skill 2) when LevelInit is above 2 or the land has hell fire, and
        // plain arrows (skill 1) otherwise.
        var indexSkill = tower_Control.LevelInit > 2 || tower_Control.iTowerLand.isHellFire ? 2 : 1;
        // Level is 1-based, so level 1 uses towerArcher_Levels[0].
        towerArcher_Levels[level-1].Attack(opponent,damage,indexSkill,()=>
        {
            var iCR = opponent.GetComponent<ICharacter_Receive>();
            // Each hit calls Pain(5) on the target only when LevelInit is above 2.
            if (iCR != null && tower_Control.LevelInit > 2)
            {
                iCR.Pain(5f);
            }
        });
    }
}
}
