/*
 * Fireball-throwing enemy attack. When a target is picked, it turns toward it and plays the attack
 * animation, then a looping idle. The fireball is launched at the Spine attack event handled by
 * OnEvent, which Start registers. Fireballs are reused from a pool list built from fireBallSource,
 * and each is given this enemy as its source.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;


public class EnemyOrangeDragon_Attack : Enemy_Attack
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
    [SerializeField]
    private GameObject fireBallSource;
    [SerializeField]
    private Transform posAttackFireBall;
    private List<GameObject> listfireBall = new List<GameObject>();
    private float damage => enemy_Control.enemyData.damage;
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
            var fireBall = StaticFunc.PoolingObj(listfireBall, fireBallSource);
            fireBall.SetActive(true);
            fireBall.transform.position = posAttackFireBall.position;
            // The shooter, the current opponent and the damage from enemyData are passed at launch
            // time.
            fireBall.GetComponent<FireBall>().Fire(gameObject, opponent, damage);
        }
    }
}
