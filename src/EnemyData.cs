/*
 * Enemy stats extending CharacterData with index, costDie and attack interval.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Enemy/Enemy Data")]
public class EnemyData : CharacterData {
    [Header("Index")]
    public int index;
    public int costDie;
    /// <summary>
    /// Defaults to 1.0 when the asset does not override it.
    /// </summary>
    public float timeAttack = 1.0f;
}
