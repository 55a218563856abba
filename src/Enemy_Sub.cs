/*
 * Extends the character facade with IEnemy members, forwarding path movement, distance to the end
 * and enemy data to the Enemy_Control fetched in Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class Enemy_Sub : Character_Sub, IEnemy
{
    private Enemy_Control enemy_Control;
    protected override void Awake()
    {
        base.Awake();
        enemy_Control = GetComponent<Enemy_Control>();
    }
    public void Move(List<Vector3> listPoint, int startIndex, Action onEndRoad)
    {
        enemy_Control.Move(listPoint, startIndex, onEndRoad);
    }
    public float distanceToEnd => enemy_Control.distanceToEnd;
    public EnemyData enemyData => enemy_Control.enemyData;
}
