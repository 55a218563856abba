/*
 * Self-destructing melee enemy: after the base melee event deals its damage, the enemy hits itself
 * for its full current HP, so its own death follows.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

namespace enemy
{
    public class EnemyBomb_Attack : EnemyMelee_Attack
    {
        protected override void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            base.OnEvent(trackEntry, e);
            if (e.Data.Name == eventAttack)
            {
                enemy_Control.Hit(enemy_Control.Hp, null, 0);
            }
        }
    }
}
