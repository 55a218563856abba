/*
 * Base target-and-attack loop for enemies. Init starts AttackControl, which scans a circle of
 * radius ranger every half second while idle. Once a target passes AcceptOpponent, it attacks that
 * target repeatedly, with WaitNextTurn between attacks, until the target stops being accepted. The
 * choice is kept in the hasOpponent and opponent fields inherited from Character_Attack.
 * Subclasses change the outcome by overriding AttackOpponent, WaitNextTurn and the accept checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Enemy_Attack : Character_Attack
{
    protected Enemy_Control enemy_Control;
    [SerializeField] private LayerMask layerOpp;
    protected float ranger => enemy_Control.enemyData.ranger;
    /// <summary>
    /// While dizzy, targets are taken from the mask returned by gameObject.layerMask() instead of
    /// the configured layerOpp.
    /// </summary>
    protected LayerMask layerOpponent => enemy_Control.isDizzy ? gameObject.layerMask() : layerOpp;
    protected Vector3 posCheckAttack => transform.position;
    protected float timeAttack => enemy_Control.enemyData.timeAttack;
    /// <summary>
    /// Death, stun or freeze blocks both the scan and every accept check, so these effects pause
    /// attacks.
    /// </summary>
    private bool canAttack =>
        enemy_Control.isLife()
        && !enemy_Control.isStun
        && !enemy_Control.isFreeze;
    virtual protected IEnumerator WaitNextTurn()
    {
        yield return new WaitForSeconds(timeAttack);
    }
    public bool isAttacking => hasOpponent;
    private void Awake()
    {
        enemy_Control = GetComponent<Enemy_Control>();
    }
    protected virtual void Start()
    {

    }
    public void Init()
    {
        StartCoroutine(AttackControl());
    }
    IEnumerator AttackControl()
    {
        hasOpponent = false;
        WaitForSeconds waitDelayUpdate = new WaitForSeconds(0.5f);
        yield return new WaitForEndOfFrame();
        while (true)
        {
            if (!hasOpponent && canAttack)
            {
                var cols = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);
                for (int i = 0; i < cols.Length; i++)
                {
                    if (AcceptOpponent(cols[i].gameObject))
                    {
                        hasOpponent = true;
                        opponent = cols[i].gameObject;
                        break;
                    }
                }
            }
            if (hasOpponent)
            {
                // Re-checked before every attack, so a target that died, left range or locked onto
                // someone else is dropped and scanning resumes.
                if (AcceptOpponent(opponent))
                {
                    AttackOpponent(opponent);
                    yield return StartCoroutine(WaitNextTurn());
                }
                else
                {
                    opponent = null;
                    hasOpponent = false;
                }
            }
            else
            {
                yield return waitDelayUpdate;
            }
        }
    }
    protected virtual bool AcceptOpponent(GameObject opponent)
    {
        ICharacter_Attack opp = opponent.GetComponent<ICharacter_Attack>();
        // A target that is already fighting a different character is refused, so each one is
        // engaged only while it is free or fighting this enemy.
        return AcceptMultiOpponent(opponent) && (!opp.hasOpponent || opp.opponent == gameObject);
    }
    protected virtual bool AcceptMultiOpponent(GameObject opponent)
    {
        ICharacter_Healthy character = opponent.GetComponent<ICharacter_Healthy>();
        // The physics overlap matches colliders that touch the circle, so the distance from this
        // object's position to the target's position is checked separately.
        return canAttack
        && opponent != gameObject
        && opponent.CompareLayer(layerOpponent)
        && character.isLife()
        && Vector3.Distance(posCheckAttack, opponent.transform.position) <= ranger
        && isInListCanAttack(opponent);
    }
    protected virtual void AttackOpponent(GameObject opponent)
    {
        ICharacter character = opponent.GetComponent<ICharacter>();
        // Sends a zero-damage hit naming this enemy as the attacker; the subclasses deal real
        // damage at their animation events.
        character.Hit(0, gameObject, 0);
    }
}
