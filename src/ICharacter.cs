using System;
using System.Collections.Generic;
using UnityEngine;

public interface ICharacter_Body
{
    Transform center { get; }
    float sizeBody { get; }
}

public interface ICharacter_Healthy
{
    bool isLife();
    bool isCanHeal();
    float MaxHp { get; }
    float Hp { get; }
}

public interface ICharacter_Receive
{
    // Spells and items hit with the damage alone: no attacker, no attack time.
    void Hit(float loss, GameObject attacker = null, float timeAttack = 0);
    void HitRange(float loss, float time);
    void Slow(float timeSlow, float ratioSlow);
    void Dizzy(float timeDizzy);
    void Pain(float timePain);
    void Stun(float timeStun);
    void Freeze(float timeFreeze);
    void Heal(float hp);
}

public interface ICharacter_Attack
{
    GameObject opponent { get; }
    bool hasOpponent { get; }
}

public interface ICharacter_Data
{
    CharacterData characterData { get; }
}

/// <summary>
/// Character_Sub is the only component that implements the parts, so GetComponent of any part
/// finds it.
/// </summary>
public interface ICharacter : ICharacter_Body, ICharacter_Healthy, ICharacter_Receive, ICharacter_Attack, ICharacter_Data
{
    void Init();
    bool Affected { get; }
    bool canMove { get; }
    void AddEventOnChangeHp(Action<float> action);
    void AddEventOnDie(Action action);
    void DestroyCharacter();
}

public interface IEnemy : ICharacter
{
    void Move(List<Vector3> listPoint, int startIndex, Action onEndRoad);
    float distanceToEnd { get; }
    EnemyData enemyData { get; }
}
