/*
 * Exposes an army unit through IArmy by forwarding level, movement, stand position, attack
 * toggling and idle motion to Army_Control, which Awake caches after Character_Sub's own setup.
 */
using UnityEngine;

public class Army_Sub : Character_Sub, IArmy
{
    Army_Control army_Control;

    protected override void Awake()
    {
        base.Awake();
        army_Control = GetComponent<Army_Control>();
    }

    public int Level { get { return army_Control.Level; } set { army_Control.Level = value; } }

    public Vector3 MoveTo(Vector3 destination, System.Action<bool> onMoveTo)
    {
        return army_Control.MoveTo(destination, onMoveTo);
    }

    /// <summary>
    /// Implemented explicitly, so posStand is reachable only through an IArmy_Data reference.
    /// </summary>
    Vector3 IArmy_Data.posStand { get { return army_Control.posStand; } set { army_Control.posStand = value; } }

    public void SetCanAttack(bool canAttack)
    {
        army_Control.SetCanAttack(canAttack);
    }

    public bool isAttacking { get { return army_Control.isAttacking; } }

    public void StopAction()
    {
        army_Control.StopActionIdle();
    }

    public void IdleAction()
    {
        army_Control.ActionIdle();
    }
}
