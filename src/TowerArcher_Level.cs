/*
 * Passes one attack order to every archer on this tower level, so all of them shoot the same
 * opponent with the same damage, skill index and hit callback.
 */
using System;
using UnityEngine;

public class TowerArcher_Level : MonoBehaviour
{
    [SerializeField] private SoldierArcher[] soldierArchers;

    public void Attack(GameObject opponent, float damage, int skillIndex, Action onCollision)
    {
        for (int i = 0; i < soldierArchers.Length; i++)
        {
            soldierArchers[i].Attack(opponent,damage,skillIndex,onCollision);
        }
    }
}
