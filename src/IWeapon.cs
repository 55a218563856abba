/*
 * A weapon fires at a target with a damage amount and an optional delay, and calls back on
 * collision.
 */
using System;
using UnityEngine;

public interface IWeapon
{
    void Fire(GameObject target, float damage, Action onCollision, float delay = 0);
}
