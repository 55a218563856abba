/*
 * Melee attack for a soldier placed on the map. It approaches the target, turns to face it and
 * plays the attack animation once, followed by looping idle. Each hit lands when the Spine attack
 * event fires and deals the damage from armyData.
 */
using System;
using UnityEngine;
using Spine.Unity;
using Spine;

namespace soldier
{
    public class SoldierInMap_Attack : Army_Attack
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
            // The soldier stops one attack range short of the target, on its own side, and only x
            // changes. With the target at x 10, the soldier at x 14 and range 1, it stops at x 11.
            posMoving.x = (posMoving.x > transform.position.x) ? posMoving.x - deviewRanger : posMoving.x + deviewRanger;

            // moveToAttack is false during the approach and becomes true once MoveTo's callback
            // runs.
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
                // The hit targets the opponent field held by the base class when the event fires.
                // The integer range makes the sound suffix 1, 2 or 3.
                ICharacter_Receive character_Receive = opponent.GetComponent<ICharacter_Receive>();
                character_Receive.Hit(damage, gameObject, timeAttack);

                AudioManager.PlaySoundStatic("Soldier_Attack" + UnityEngine.Random.Range(1, 4));
            }
        }
    }
}
