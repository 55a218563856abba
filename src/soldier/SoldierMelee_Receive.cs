/*
 * Damage handling for tower soldiers. While the tower's hell fire is on, incoming hits are cut to
 * 0 before the base handling runs. When the attacker's data marks it as a flying character, an
 * indicator object is activated and its Effect is given Life(3). ResetParam hides the indicator
 * again.
 */
using UnityEngine;

namespace soldier
{
    public class SoldierMelee_Receive : Character_Receive
    {
        [SerializeField]
        private GameObject oppFly;
        private Soldier_Control soldier_Control;
        protected override void Awake()
        {
            base.Awake();
            soldier_Control = GetComponent<Soldier_Control>();
        }
        public override void Hit(float loss, GameObject attacker, float timeAttack)
        {
            //Hell Fire
            //--------------------------------------------------------------------------------
            if (soldier_Control.iTowerSoldier.iTowerLand.isHellFire)
            {
                // The loss is zeroed rather than the call skipped, so base.Hit still runs for
                // every hit.
                loss = 0;
            }
            //--------------------------------------------------------------------------------
            base.Hit(loss, attacker, timeAttack);
            // Unity's object test skips an attacker that is null or already destroyed.
            if (attacker)
            {
                ICharacter_Data chrData = attacker.GetComponent<ICharacter_Data>();
                // An attacker without an ICharacter_Data component is ignored here.
                if (chrData != null && chrData.characterData.typeMove == TypeCharacterMove.fly)
                {
                    oppFly.SetActive(true);
                    oppFly.GetComponent<Effect>().Life(3);
                }
            }
        }
        public override void ResetParam()
        {
            base.ResetParam();
            // Resetting deactivates the indicator so a reused soldier starts without it.
            oppFly.SetActive(false);
        }
    }
}
