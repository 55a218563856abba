/*
 * Healer enemy whose attacks heal every accepted healable character in range on each Spine attack
 * event. AttackOpponent snapshots the colliders in range and resets a counter, and OnEvent heals
 * them and raises that counter. WaitNextTurn holds the base loop until the counter reaches
 * maxCountHeal, so one turn spans several looped attack events before the usual timeAttack wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;

public class EnemyHeal_Attack : Enemy_Attack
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

    /// <summary>
    /// The heal amount reuses the enemy data's damage value.
    /// </summary>
    private float heal => enemy_Control.enemyData.damage;
    Collider2D[] cols;
    private int countHeal;
    private int maxCountHeal = 4;
    protected override void Start()
    {
        base.Start();
        enemy_Control.AddEvent(OnEvent);
    }
    protected override IEnumerator WaitNextTurn()
    {
        yield return new WaitWhile(() => countHeal < maxCountHeal);
        yield return base.WaitNextTurn();
    }
    protected override void AttackOpponent(GameObject opponent)
    {
        base.AttackOpponent(opponent);
        enemy_Control.RotateFollow(opponent.transform.position);
        enemy_Control.CallAnimation(stateAttack, true);
        cols = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);
        countHeal = 0;
    }
    /// <summary>
    /// Skips the base check on whom the target is fighting and requires the target to report that
    /// it can be healed.
    /// </summary>
    protected override bool AcceptOpponent(GameObject opponent)
    {
        ICharacter character = opponent.GetComponent<ICharacter>();
        return AcceptMultiOpponent(opponent) && character.isCanHeal();
    }
    virtual protected void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == eventAttack)
        {
            // Uses the snapshot taken in AttackOpponent, but re-checks each collider, so
            // characters that died or left range since then are skipped.
            for (int i = 0; i < cols.Length; i++)
            {
                if (AcceptOpponent(cols[i].gameObject))
                {
                    var opponent = cols[i].gameObject;
                    var character = opponent.GetComponent<ICharacter>();
                    character.Heal(heal);
                    var eff = CallEffect.Call(10);
                    eff.SetActive(true);
                    eff.transform.position = character.center.position + new Vector3(0, 0, -0.01f);
                    eff.transform.SetParent(opponent.transform);
                    // If the healed character dies while the effect is still its child, the effect
                    // is detached so it no longer follows that object.
                    character.AddEventOnDie(() =>
                    {
                        if (eff.transform.parent == opponent.transform)
                            eff.transform.SetParent(null);
                    });
                }
            }
            // The first four events raise countHeal to 4, which releases WaitNextTurn. A later
            // event arriving while it is still 4 clears the target and queues idle, ending the
            // looped animation.
            if (countHeal < maxCountHeal)
            {
                countHeal++;
            }
            else
            {
                hasOpponent = false;
                enemy_Control.AddAnimation(stateIdle, true);
            }
        }
    }
}
