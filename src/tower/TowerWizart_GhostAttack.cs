/*
 * Gives a level 5 wizard a ghost summon. GhostAction starts a loop that waits for the end of the
 * current frame, then scans the tower data's range for the first living enemy whose Affected flag
 * is set. It sends a pooled Ghost from posAttack at that enemy for timeGhost seconds, then waits
 * timeGhostAttack seconds. With no target it checks again every half second. ResetParam stops the
 * loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace tower
{
    public class TowerWizart_GhostAttack : MonoBehaviour
    {
        [SerializeField] GameObject ghostSource;
        [SerializeField] Transform posAttack;
        TowerWizart_Control towerWizart_Control;
        [SerializeField] LayerMask layerOpp;
        Coroutine ghostAttackControl;
        List<GameObject> listGhost = new List<GameObject>();
        void Awake()
        {
            towerWizart_Control = GetComponent<TowerWizart_Control>();
        }
        public void GhostAction()
        {
            ghostAttackControl = StartCoroutine(GhostAttackControl());
        }
        Vector3 posGhostAttack { get { return towerWizart_Control.iTowerLand.position; } }
        float timeAttack { get { return ((TowerData_Wizart)towerWizart_Control.towerData).timeGhostAttack; } }
        float timeGhost { get { return ((TowerData_Wizart)towerWizart_Control.towerData).timeGhost; } }
        float ranger { get { return towerWizart_Control.towerData.ranger; } }
        LayerMask layerOpponent { get { return layerOpp; } }
        IEnumerator GhostAttackControl()
        {
            yield return new WaitForEndOfFrame();
            // The interval is read once here, so later changes to timeGhostAttack do not reach a
            // loop that is already running.
            WaitForSeconds waitGhostAttack = new WaitForSeconds(timeAttack);
            WaitForSeconds waitDelayUpdate = new WaitForSeconds(0.5f);
            while (true)
            {
                bool hasOpponent = false;
                Collider2D[] cols = Physics2D.OverlapCircleAll(posGhostAttack, ranger, layerOpp);
                // The first match in overlap order is taken, not the nearest.
                for (int i = 0; i < cols.Length; i++)
                {
                    if (AcceptOpponent(cols[i].gameObject))
                    {
                        hasOpponent = true;
                        GhostAttackOpponent(cols[i].gameObject);
                        break;
                    }
                }
                if (hasOpponent)
                {
                    hasOpponent = false;
                    yield return waitGhostAttack;
                }
                else
                {
                    yield return waitDelayUpdate;
                }
            }
        }
        bool AcceptOpponent(GameObject opponent)
        {
            ICharacter ichar = opponent.GetComponent<ICharacter>();
            // Each collider on the layer must carry ICharacter.
            return ichar.isLife() && ichar.Affected && Vector3.Distance(opponent.transform.position, posGhostAttack) <= ranger;
        }
        void GhostAttackOpponent(GameObject opponent)
        {
            // Ghosts are reused from listGhost through StaticFunc.PoolingObj, with ghostSource as
            // the template.
            GameObject ghost = StaticFunc.PoolingObj(listGhost, ghostSource);
            ghost.SetActive(true);
            ghost.transform.position = posAttack.position;
            ghost.GetComponent<Ghost>().AttackOpponent(opponent, timeGhost);
        }

        public void ResetParam()
        {
            if (ghostAttackControl != null)
                StopCoroutine(ghostAttackControl);
        }
    }
}
