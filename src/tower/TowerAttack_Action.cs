/*
 * Runs a tower's basic attack loop. Action starts a coroutine that looks every half second for the
 * nearest enemy in range that passes AcceptOpponent, then hits it through the overridable
 * AttackOpponent and waits timeAttack seconds before hitting the same target again. The chosen
 * target stays in opponent and hasOpponent until it fails the check or SetCanAttack resets the
 * state. Subclasses supply the actual strike and may change timeAttack. Range and check position
 * come from the tower's land slot, and hell fire mode cuts the wait to a fifth and multiplies
 * damage by five.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace tower
{
    public class TowerAttack_Action : Tower_Action
    {
        protected Tower_Control tower_Control;
        /// <summary>
        /// Movement types this tower may target. An enemy whose characterData.typeMove is not in
        /// this list is never accepted.
        /// </summary>
        [SerializeField] List<TypeCharacterMove> listCanAttack = new List<TypeCharacterMove>();
        [SerializeField] LayerMask layerOpp;
        private bool CanAttack;
        private bool hasOpponent;
        protected GameObject opponent;
        protected override void Awake()
        {
            base.Awake();
            tower_Control = GetComponent<Tower_Control>();
        }
        public override void Action()
        {
            base.Action();
            SetCanAttack(true);
            StartCoroutine(AttackControl());
        }
        protected LayerMask layerOpponent { get { return layerOpp; } }
        protected float ranger { get { return tower_Control.iTowerLand.ranger; } }
        protected Vector3 posCheckAttack { get { return tower_Control.iTowerLand.position; } }
        /// <summary>
        /// Hell fire cuts the interval to a fifth, so a base timeAttack of 1.5 gives 0.3 seconds
        /// between shots.
        /// </summary>
        protected virtual float timeAttack { get { return tower_Control.towerData.timeAttack * (tower_Control.iTowerLand.isHellFire ? 0.2f : 1); } }
        protected float xDamageHellFire { get { return 1f * (tower_Control.iTowerLand.isHellFire ? 5f : 1f); } }
        public void SetCanAttack(bool canAttack)
        {
            // Clearing hasOpponent makes the loop search again, so any held target is dropped
            // whenever this is called, even with true.
            hasOpponent = false;
            this.CanAttack = canAttack;
        }
        bool canAttack { get { return CanAttack; } }
        IEnumerator WaitNextTurn()
        {
            // While attacking is off the cooldown does not start. The loop stays suspended here
            // until SetCanAttack(true) is called.
            yield return new WaitUntil(() => canAttack == true);
            float timer = 0;
            while (timer < timeAttack)
            {
                timer += Time.deltaTime;
                yield return null;
            }
        }
        IEnumerator AttackControl()
        {
            WaitForSeconds waitDelayUpdate = new WaitForSeconds(0.5f);
            while (true)
            {
                if (!hasOpponent && canAttack)
                {
                    Collider2D[] cols = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);
                    // The start value of 100 works as a cap: an enemy 100 units or more away is
                    // never picked, whatever the range.
                    float minDis = 100;
                    for (int i = 0; i < cols.Length; i++) {
                        float dis = Vector3.Distance(cols[i].transform.position, posCheckAttack);
                        if (dis < minDis && AcceptOpponent(cols[i].gameObject)) {
                            minDis = dis;
                            hasOpponent = true;
                            opponent = cols[i].gameObject;
                        }
                    }
                }

                if (hasOpponent)
                {
                    // The held target is checked again on every turn. Once it dies, leaves range
                    // or attacking is turned off, it is dropped and a new search runs on the next
                    // pass with no wait.
                    if (AcceptOpponent(opponent))
                    {
                        AttackOpponent(opponent);
                        yield return StartCoroutine(WaitNextTurn());
                    }
                    else
                    {
                        hasOpponent = false;
                    }
                }
                else
                {
                    yield return waitDelayUpdate;
                }               
            }
        }
        protected bool AcceptOpponent(GameObject opponent)
        {
            ICharacter_Healthy icharacter = opponent.GetComponent<ICharacter_Healthy>();
            // Every collider on the opponent layer must carry ICharacter_Healthy and
            // ICharacter_Data. The distance test repeats the overlap check so that a held target
            // that has walked out of range is rejected.
            return canAttack && icharacter.isLife() && Vector3.Distance(posCheckAttack, opponent.transform.position) <= ranger && isInListCanAttack(opponent);
        }
        TypeCharacterMove GetTypeMove(GameObject opponent) {
            return opponent.GetComponent<ICharacter_Data>().characterData.typeMove;
        }
        protected bool isInListCanAttack(GameObject opponent) {
            return listCanAttack.Contains(GetTypeMove(opponent));
        }
        protected virtual void AttackOpponent(GameObject opponent)
        {

        }
    }
}
