/*
 * Ranged enemy attack. When the base loop picks a target, it turns toward it and plays the attack
 * animation followed by a looping idle. The arrow is launched only when the Spine animation fires
 * the configured attack event, which is handled by OnEvent, registered in Start. Arrows come from
 * a pool list built from arrowSource.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;
public class EnemyCarry_Attack : Enemy_Attack
{

    [SerializeField]
    [SpineAnimation]
    private string stateAttack;
    [SerializeField]
    [SpineAnimation]
    private string stateIdle;
    [SerializeField]
    [SpineEvent]
    private string eventAttack;
    private float damage => enemy_Control.enemyData.damage;
    [SerializeField]
    private GameObject arrowSource;
    [SerializeField]
    private Transform posAttackArrow;
    private List<GameObject> listArrow = new List<GameObject>();
    protected override void Start()
    {
        base.Start();
        enemy_Control.AddEvent(OnEvent);
    }
    protected override void AttackOpponent(GameObject opponent)
    {
        base.AttackOpponent(opponent);
        enemy_Control.RotateFollow(opponent.transform.position);
        enemy_Control.CallAnimation(stateAttack);
        enemy_Control.AddAnimation(stateIdle, true);
    }


    private void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {

        if (e.Data.Name == eventAttack)
        {
            // Fires at whatever the opponent field holds when the event fires, which the base loop
            // may have changed since the attack began.
            var arrow = StaticFunc.PoolingObj(listArrow, arrowSource);
            arrow.SetActive(true);
            arrow.transform.position = posAttackArrow.position;
            arrow.GetComponent<Arrow>().Fire(opponent, damage, null, 0);
        }
    }

}
