/*
 * Tower stats asset; Clone makes a memberwise copy for per-tower use.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Tower/Tower Data")]
public class TowerData : ScriptableObject, System.ICloneable {
    public int cost;
    public float ranger;
    public float damage;
    public float timeAttack;

    public object Clone() {
        // Every field here is a value type, so the copy's stats change on their own.
        return this.MemberwiseClone();
    }
}
