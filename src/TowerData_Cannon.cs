/*
 * Cannon tower stats, adding timing and damage for area and super-rocket attacks.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Tower/Tower Data Cannon")]
public class TowerData_Cannon : TowerData {
    public float timeAttackAround;
    public float damageAttackAround;
    public float timeAttackSuperRocket;
    public float damageAttackSuperRocket;
}
