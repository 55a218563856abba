/*
 * Holds an army unit's per-level stats and its home position. Setting Level clones entry Level - 1
 * of the serialized array into armyData, and Init records the current position as posStand.
 */
using UnityEngine;

public class Army_Data : Character_Data
{
    [SerializeField] ArmyData[] data;

    int level;

    protected virtual void Awake() { }

    public ArmyData armyData { get; set; }

    public override CharacterData characterData { get { return armyData; } }

    public Vector3 posStand { get; set; }

    public int Level { get { return level; } set { SetDataWithLevel(value); level = value; } }

    public virtual void SetDataWithLevel(int level)
    {
        // Level is 1-based, so level 1 reads data[0].
        armyData = (ArmyData)data[level - 1].Clone();
    }

    public virtual void Init()
    {
        posStand = transform.position;
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawSphere(posStand, 0.2f);
    }
}
