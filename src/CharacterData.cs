/*
 * Plain character stats shared by enemies, with a memberwise Clone for per-instance copies.
 */
using UnityEngine;

public class CharacterData : ScriptableObject, System.ICloneable {
    public TypeCharacterMove typeMove;
    public float damage;
    public float ranger;
    public float maxHp;

    public object Clone() {
        return this.MemberwiseClone();
    }
}
