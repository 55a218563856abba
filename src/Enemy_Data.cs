/*
 * Supplies the serialized EnemyData both as enemy data and as generic character data.
 */
using UnityEngine;

public class Enemy_Data : Character_Data
{
    [SerializeField]
    private EnemyData data;
    public EnemyData enemyData => data;
    public override CharacterData characterData => enemyData;
}
