/*
 * Close-range enemy attack that only accepts targets roughly level with it. AttackOpponent turns
 * toward the target and plays the attack animation, then a looping idle. Damage lands later, in
 * OnEvent, which Start registers for the Spine attack event. It hits the current opponent for
 * enemyData.damage and passes timeAttack along.
 */
using System;
using UnityEngine;
using Spine;
using Spine.Unity;

namespace enemy
{
    public class EnemyMelee_Attack : Enemy_Attack
    {

        [SerializeField]
        [SpineAnimation]
        private string stateAttack;
        [SerializeField]
        [SpineAnimation]
        private string stateIdle;
        [SerializeField]
        [SpineEvent]
        protected string eventAttack;

        private float damage => enemy_Control.enemyData.damage;
        protected override void Start()
        {
            base.Start();
            enemy_Control.AddEvent(OnEvent);
        }

        protected override bool AcceptMultiOpponent(GameObject opponent)
        {
            // The target must be within 0.3 units vertically.
            return base.AcceptMultiOpponent(opponent) && Mathf.Abs(opponent.transform.position.y - transform.position.y) < 0.3f;
        }

        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            enemy_Control.RotateFollow(opponent.transform.position);
            enemy_Control.CallAnimation(stateAttack);
            enemy_Control.AddAnimation(stateIdle, true);
        }
        int countSound;
        virtual protected void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == eventAttack)
            {
                // The opponent may have been cleared between the start of the attack and the
                // event.
                if (opponent != null)
                {
                    var opp = opponent.GetComponent<ICharacter_Receive>();
                    opp.Hit(damage, gameObject, timeAttack);
                    // A sound plays only on every fourth hit: three hits raise countSound to 3,
                    // and the fourth picks one of three clips, numbered 1 to 3, and resets the
                    // counter.
                    if (countSound < 3)
                    {
                        countSound++;
                    }
                    else
                    {
                        AudioManager.PlaySoundStatic("EnemyMelee_Attack" + UnityEngine.Random.Range(1, 4));
                        countSound = 0;
                    }

                }
            }
        }
    }
}
