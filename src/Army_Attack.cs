/*
 * Finds and fights opponents for an army unit. Init enables attacking and starts AttackControl.
 * While canAttack holds, that loop gathers colliders on the opponent layer in a circle around
 * posCheckAttack and sorts them nearest first. It prefers the nearest one that passes
 * AcceptOpponent, which means it is not busy with another unit, and otherwise takes the nearest
 * that passes AcceptMultiOpponent. A still-valid opponent gets AttackOpponent, which subclasses
 * implement, and the loop then waits in WaitNextTurn. An opponent that is no longer valid sends
 * the unit back to posStand through MoveToFlag. SetCanAttack(false) stops this and drops the
 * opponent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Army_Attack : Character_Attack
{
    protected Army_Control army_Control;

    [SerializeField] LayerMask layerOpp = 0;

    /// <summary>
    /// False while the unit walks back to posStand. MoveToFlag clears it, and the arrival callback
    /// or SetCanAttack sets it again.
    /// </summary>
    protected bool moveToAttack;
    bool CanAttack;

    protected virtual void Awake()
    {
        army_Control = GetComponent<Army_Control>();
    }

    protected virtual void Start() { }

    public void Init()
    {
        SetCanAttack(true);
        StartCoroutine(AttackControl());
    }

    protected virtual float distanceCheckAttack { get { return army_Control.armyData.distanceCheckAttack; } }
    protected float ranger { get { return army_Control.armyData.ranger; } }
    /// <summary>
    /// While dizzy, the search mask switches from layerOpp to the one Extension.layerMask derives
    /// from this object.
    /// </summary>
    protected LayerMask layerOpponent { get { return army_Control.isDizzy ? Extension.layerMask(gameObject) : layerOpp; } }
    protected virtual Vector3 posCheckAttack { get { return army_Control.posStand; } }
    protected virtual float timeAttack { get { return army_Control.armyData.timeAttack; } }

    public void SetCanAttack(bool canAttack)
    {
        CanAttack = canAttack;
        moveToAttack = CanAttack;

        if (!canAttack)
        {
            hasOpponent = false;
            opponent = null;
        }
    }

    bool canAttack
    {
        get
        {
            // All five conditions must hold. AcceptMultiOpponent also requires this, so every
            // candidate fails while the unit cannot attack.
            return moveToAttack && CanAttack && army_Control.isLife() && !army_Control.isStun && !army_Control.isFreeze;
        }
    }

    public bool isAttacking { get { return hasOpponent; } }

    IEnumerator WaitNextTurn()
    {
        // Waits for any walk back to finish, then for the unit to be able to attack again, then
        // timeAttack seconds, so attacks are at least timeAttack apart.
        yield return new WaitUntil(() => { return moveToAttack; });
        yield return new WaitUntil(() => canAttack);
        yield return new WaitForSeconds(timeAttack);
    }

    IEnumerator AttackControl()
    {
        WaitForSeconds waitDelayUpdate = new WaitForSeconds(0.5f);
        // The first search starts one second after Init, and the cached 0.5 second wait is reused
        // for idle passes.
        yield return new WaitForSeconds(1f);

        while (true)
        {
            if (canAttack)
            {
                Collider2D[] hitColliders = Physics2D.OverlapCircleAll(posCheckAttack, distanceCheckAttack, layerOpponent);

                List<Collider2D> list = new List<Collider2D>(hitColliders);
                // Sorts by distance to posCheckAttack so that the break in each loop below keeps
                // the closest acceptable collider.
                list.Sort(new System.Comparison<Collider2D>((x, y) => Vector3.Distance(x.transform.position, posCheckAttack).CompareTo(Vector3.Distance(y.transform.position, posCheckAttack))));
                hitColliders = list.ToArray();

                for (int i = 0; i < hitColliders.Length; i++)
                {
                    if (AcceptOpponent(hitColliders[i].gameObject))
                    {
                        hasOpponent = true;
                        opponent = hitColliders[i].gameObject;

                        break;
                    }
                }

                // Falls back to an opponent that may already be fighting someone else.
                if (!hasOpponent)
                    for (int i = 0; i < hitColliders.Length; i++)
                        if (AcceptMultiOpponent(hitColliders[i].gameObject))
                        {
                            hasOpponent = true;
                            opponent = hitColliders[i].gameObject;
                            break;
                        }
            }

            // The kept opponent is checked again on every pass, so one that died, changed layer or
            // left range is dropped here.
            if (hasOpponent && canAttack)
                if (AcceptMultiOpponent(opponent))
                {
                    army_Control.StopActionIdle();
                    AttackOpponent(opponent);

                    yield return StartCoroutine(WaitNextTurn());
                }
                else
                {
                    // The opponent is no longer valid, so the unit heads home. With canAttack now
                    // false, later passes take the 0.5 second wait until arrival.
                    MoveToFlag();
                    opponent = null;
                    hasOpponent = false;
                }
            else
                yield return waitDelayUpdate;
        }
    }

    bool AcceptOpponent(GameObject opponent)
    {
        ICharacter_Attack c = opponent.GetComponent<ICharacter_Attack>();
        // A target without ICharacter_Attack passes, as does one with no opponent or one already
        // fighting this unit.
        return AcceptMultiOpponent(opponent) && (c == null || c.opponent == null || c.opponent == gameObject);
    }

    protected virtual bool AcceptMultiOpponent(GameObject opponent)
    {
        ICharacter_Healthy character_Healthy = opponent.GetComponent<ICharacter_Healthy>();
        // The target needs ICharacter_Healthy. It must also be another object, on the opponent
        // layer, alive, within distanceCheckAttack and of a movement type in listCanAttack.
        return canAttack && opponent != gameObject
            && opponent.CompareLayer(layerOpponent)
            && character_Healthy.isLife()
            && Vector3.Distance(posCheckAttack, opponent.transform.position) <= distanceCheckAttack && isInListCanAttack(opponent);
    }

    void MoveToFlag()
    {
        moveToAttack = false;
        army_Control.MoveTo(army_Control.posStand, (a) =>
        {
            // On arrival, searching resumes and the idle squash starts again.
            moveToAttack = true;
            army_Control.ActionIdle();
        });
    }

    protected virtual void AttackOpponent(GameObject opponent) { }
}
