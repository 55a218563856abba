/*
 * Coordinates an army unit's parts on top of Character_Control. Awake caches the movement, attack,
 * data, auto-heal and idle components, and the other methods route calls to them. Init records the
 * stand position, starts the attack loop and fills Hp from armyData.maxHp, so Level must be set
 * first to load armyData. A hit the unit survives restarts auto-heal, and death stops movement,
 * idle motion and healing.
 */
using UnityEngine;

[RequireComponent(typeof(Army_Movement))]
[RequireComponent(typeof(Army_Attack))]
[RequireComponent(typeof(Army_Data))]
public class Army_Control : Character_Control
{
    Army_Movement army_Movement;
    Army_Attack army_Attack;
    Army_Data army_Data;
    Army_AutoHeal army_AutoHeal;
    Army_ActionIdle army_ActionIdle;

    protected override void Awake()
    {
        base.Awake();
        
        army_Movement = GetComponent<Army_Movement>();
        army_Attack = GetComponent<Army_Attack>();
        army_Data = GetComponent<Army_Data>();
        // Unlike the three above, these two components are not enforced by RequireComponent.
        army_AutoHeal = GetComponent<Army_AutoHeal>();
        army_ActionIdle = GetComponent<Army_ActionIdle>();
    }

    public Vector3 MoveTo(Vector3 destination, System.Action<bool> onMoveTo)
    {
        // The callback is stored first because MoveTo can invoke it at once when the unit already
        // stands at the destination.
        army_Movement.SetOnMoveTo(onMoveTo);
        return army_Movement.MoveTo(destination);
    }

    public override void Init()
    {
        base.Init();

        army_Data.Init();
        army_Attack.Init();
        // Goes through the Hp setter, which clamps to MaxHp and fills the blood bar.
        Hp = MaxHp;
    }

    public override float MaxHp { get { return armyData.maxHp; } }

    public override void Hit(float loss, GameObject attacker, float timeAttack)
    {
        base.Hit(loss, attacker, timeAttack);
        // Each surviving hit pushes the first auto-heal tick 5 seconds later.
        if (isLife())
            army_AutoHeal.AutoHeal();
    }

    public override void Die()
    {
        base.Die();
        army_Movement.StopMove();
        army_ActionIdle.StopAction();
        army_AutoHeal.StopAutoHeal();
    }

    /// <summary>
    /// Setting Level replaces armyData with a clone of that level's entry.
    /// </summary>
    public virtual int Level { get { return army_Data.Level; } set { army_Data.Level = value; } }

    public void SetCanAttack(bool canAttack)
    {
        army_Attack.SetCanAttack(canAttack);
    }

    public bool isAttacking { get { return army_Attack.isAttacking; } }

    public ArmyData armyData { get { return army_Data.armyData; } }

    public Vector3 posStand { get { return army_Data.posStand; } set { army_Data.posStand = value; } }

    public override bool canMove { get { return base.canMove; } }

    public void StopActionIdle()
    {
        army_ActionIdle.StopAction();
    }

    public void ActionIdle()
    {
        if (isLife())
            army_ActionIdle.Action();
    }

    public override void DestroyCharacter()
    {
        base.DestroyCharacter();

        army_ActionIdle.StopAction();
    }
}
