/*
 * Wizard tower stats, adding healing amount and range plus ghost timings.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Tower/Tower Data Wizart")]
public class TowerData_Wizart : TowerData {
    public float hpHeal;
    public float rangerHeal;
    public float timeGhostAttack;
    public float timeGhost;
}
