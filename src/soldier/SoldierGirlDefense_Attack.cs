/*
 * Melee attack for a soldier. Each attack walks to a point beside the target, faces it, plays the
 * attack animation once and queues idle after it. Damage is applied only when the Spine animation
 * fires the configured attack event, using the damage stored in armyData.
 */
using System;
using UnityEngine;
using Spine.Unity;
using Spine;

namespace soldier
{
    public class SoldierGirlDefense_Attack : Army_Attack
    {
        [SerializeField, SpineAnimation]
        private string stateAttack;
        [SerializeField, SpineAnimation]
        private string stateIdle;

        [SerializeField, SpineEvent]
        private string eventAttack;

        private float damage
        {
            get
            {
                return army_Control.armyData.damage;
            }
        }

        protected override void Start()
        {
            base.Start();
            army_Control.AddEvent(OnEvent);
        }
        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);

            var deviewRanger = ranger;

            Vector3 posMoving = opponent.transform.position;
            // The stand point is offset by the attack range on the soldier's side of the target,
            // and only x changes. With the target at x 5, the soldier at x 2 and range 0.8, the
            // soldier stops at x 4.2. From the right, it would stop at x 5.8.
            posMoving.x = (posMoving.x > transform.position.x) ? posMoving.x - deviewRanger : posMoving.x + deviewRanger;

            // moveToAttack stays false while walking and turns true on arrival.
            moveToAttack = false;
            army_Control.MoveTo(posMoving, delegate
            {
                moveToAttack = true;
                army_Control.RotateFollow(opponent.transform.position);
                army_Control.CallAnimation(stateAttack, false);
                army_Control.AddAnimation(stateIdle, true);
            });
        }
        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == eventAttack)
            {
                // The target is read from the base class's opponent field when the event fires,
                // not from the AttackOpponent parameter.
                ICharacter_Receive character_Receive = opponent.GetComponent<ICharacter_Receive>();
                character_Receive.Hit(damage, gameObject, timeAttack);

                // Integer Random.Range excludes its upper bound, so the sound name ends in 1 or 2.
                AudioManager.PlaySoundStatic("Soldier_PanHit" + UnityEngine.Random.Range(1, 3));
            }
        }
    }
}
