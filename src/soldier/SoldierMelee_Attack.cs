/*
 * Melee attack for soldiers owned by a tower. Target checks use the tower's flag position, and
 * extra opponents are accepted only within the tower's range plus this soldier's range. While the
 * tower's hell fire is on, damage is multiplied by 5. The approach, the animation and the hit on
 * the Spine event follow the same path as the other soldier attacks, but only every third hit
 * plays a sound.
 */
using System;
using UnityEngine;
using Spine.Unity;
using Spine;

namespace soldier
{
    public class SoldierMelee_Attack : Army_Attack
    {
        [SerializeField, SpineAnimation]
        private string stateAttack;
        [SerializeField, SpineAnimation]
        private string stateIdle;

        [SerializeField, SpineEvent]
        private string eventAttack;

        private Soldier_Control soldier_Control;

        protected override Vector3 posCheckAttack
        {
            get
            {
                // Replaces the position used by the base attack checks with the tower's flag
                // position.
                return soldier_Control.iTowerLand.posFlagSoldier;
            }
        }
        private float damage
        {
            get
            {
                // Example: a base damage of 12 becomes 60 while hell fire is on.
                return army_Control.armyData.damage * ((soldier_Control.iTowerLand.isHellFire) ? 5 : 1);
            }
        }
        protected override void Awake()
        {
            base.Awake();
            soldier_Control = GetComponent<Soldier_Control>();
        }
        protected override void Start()
        {
            base.Start();
            army_Control.AddEvent(OnEvent);
        }
        protected override bool AcceptMultiOpponent(GameObject opponent)
        {
            // Both tests must pass. With the tower at the origin, a tower range of 3 and a soldier
            // range of 0.5, opponents up to 3.5 units from the tower are accepted.
            return base.AcceptMultiOpponent(opponent) && Vector3.Distance(soldier_Control.iTowerLand.position, opponent.transform.position) <= soldier_Control.iTowerLand.ranger + ranger;
        }
        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);

            var deviewRanger = ranger;

            Vector3 posMoving = opponent.transform.position;
            // The soldier stops one range short of the target on its own side, changing only x.
            // With the target at x 5, the soldier at x 2 and range 0.8, it stops at x 4.2.
            posMoving.x = (posMoving.x > transform.position.x) ? posMoving.x - deviewRanger : posMoving.x + deviewRanger;

            moveToAttack = false;
            army_Control.MoveTo(posMoving, delegate
            {
                moveToAttack = true;
                army_Control.RotateFollow(opponent.transform.position);
                army_Control.CallAnimation(stateAttack, false);
                army_Control.AddAnimation(stateIdle, true);
            });
        }

        private int countSound;
        private void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == eventAttack)
            {
                ICharacter_Receive character_Receive = opponent.GetComponent<ICharacter_Receive>();
                character_Receive.Hit(damage, gameObject, timeAttack);
                // countSound cycles 0, 1, 2: the first two hits are silent, and the third plays a
                // sound and resets the count, so one hit in three is heard.
                if (countSound < 2)
                {
                    countSound++;
                }
                else
                {
                    AudioManager.PlaySoundStatic("Soldier_Attack" + UnityEngine.Random.Range(1, 4));
                    countSound = 0;
                }
            }
        }
    }
}
