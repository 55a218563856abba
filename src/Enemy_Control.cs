/*
 * Enemy version of Character_Control. Awake gathers the attack, data and movement components, and
 * path movement and progress are forwarded to Enemy_Movement. Init restores full HP from
 * enemyData.maxHp and starts the attack loop, so it must follow Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_Control : Character_Control
{
    private Enemy_Attack enemy_Attack;
    private Enemy_Data enemy_Data;
    private Enemy_Movement enemy_Movement;
    protected override void Awake()
    {
        base.Awake();
        enemy_Attack = GetComponent<Enemy_Attack>();
        enemy_Data = GetComponent<Enemy_Data>();
        enemy_Movement = GetComponent<Enemy_Movement>();
    }

    public override void Init()
    {
        base.Init();
        Hp = MaxHp;
        enemy_Attack.Init();
    }
    public override float MaxHp => enemyData.maxHp;
    public EnemyData enemyData => enemy_Data.enemyData;
    /// <summary>
    /// The enemy stops walking while it has an attack target, and the movement loop waits until the
    /// target is dropped.
    /// </summary>
    public override bool canMove => base.canMove && !enemy_Attack.isAttacking;
    public void Move(List<Vector3> listPoint, int startIndex, Action onEndRoad)
    {
        enemy_Movement.Move(listPoint, startIndex, onEndRoad);
    }

    public List<Vector3> ListPoint => enemy_Movement.ListPoint;
    public int indexCurrent => enemy_Movement.indexCurrent;
    public float distanceToEnd => enemy_Movement.distanceToEnd;
}
