/*
 * Presents a character as ICharacter by forwarding every member to the Character_Control fetched
 * in Awake. Callers holding the interface reach health, damage, healing, status effects, opponent
 * state and death events without referencing the control class. The only state it holds is that
 * reference, so calls made before Awake would find it unset. Subclasses override Awake and must
 * call the base version to keep the reference filled.
 */
using System;
using UnityEngine;
public class Character_Sub : MonoBehaviour, ICharacter
{
    private Character_Control character_Control;
    protected virtual void Awake()
    {
        character_Control = GetComponent<Character_Control>();
    }
    /// <summary>
    /// On an enemy this reaches Enemy_Control.Init, which restores full HP and starts the attack
    /// loop.
    /// </summary>
    public void Init()
    {
        character_Control.Init();
    }
    public CharacterData characterData => character_Control.characterData;
    public Transform center => character_Control.center;
    public float sizeBody => character_Control.sizeBody;
    public float MaxHp => character_Control.MaxHp;
    public float Hp => character_Control.Hp;
    public bool isLife()
    {
        return character_Control.isLife();
    }

    public void AddEventOnChangeHp(Action<float> action)
    {
        character_Control.AddEventOnChangeHp(action);
    }

    public void DestroyCharacter()
    {
        character_Control.DestroyCharacter();
    }

    public void Heal(float hp)
    {
        character_Control.Heal(hp);
    }

    public bool isCanHeal()
    {
        return character_Control.isCanHeal();
    }

    /// <summary>
    /// Damage goes through the control's Hit, so callers of the interface never touch HP directly.
    /// </summary>
    public void Hit(float loss, GameObject attacker, float timeAttack)
    {
        character_Control.Hit(loss, attacker, timeAttack);
    }

    public void HitRange(float loss, float time)
    {
        character_Control.HitRange(loss, time);
    }

    public void Slow(float timeSlow, float ratioSlow)
    {
        character_Control.Slow(timeSlow, ratioSlow);
    }

    public void Dizzy(float timeDizzy)
    {
        character_Control.Dizzy(timeDizzy);
    }

    public void Pain(float timePain)
    {
        character_Control.Pain(timePain);
    }

    public void Stun(float timeStun)
    {
        character_Control.Stun(timeStun);
    }

    public void Freeze(float timeFreeze)
    {
        character_Control.Freeze(timeFreeze);
    }

    public bool Affected => character_Control.Affected;

    public GameObject opponent => character_Control.opponent;
    public bool hasOpponent => character_Control.hasOpponent;

    public bool canMove => character_Control.canMove;

    public void AddEventOnDie(Action action)
    {
        character_Control.AddEventOnDie(action);
    }

}
