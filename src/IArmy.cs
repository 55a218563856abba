/*
 * Contracts for the player's units. IArmy adds a level, a stand position, movement and attack
 * control to ICharacter. IHero and ISoldier extend it with hero data and skills, or with the tower
 * and tower land that a soldier belongs to.
 */
using System;
using UnityEngine;

public interface IArmy_Data
{
    Vector3 posStand { get; set; }
}

public interface IArmy : ICharacter, IArmy_Data
{
    int Level { get; set; }
    Vector3 MoveTo(Vector3 destination, Action<bool> onMoveTo = null);
    void SetCanAttack(bool canAttack);
    bool isAttacking { get; }
    void StopAction();
    void IdleAction();
}

public interface IHero : IArmy
{
    void ShowRanger(bool show);
    bool canControl { get; }
    HeroData heroData { get; }
    SkillHero SkillHero { get; }
    string soundVoice { get; }
}

public interface ISoldier : IArmy
{
    ITowerLand iTowerLand { get; set; }
    ITowerSoldier iTowerSoldier { get; set; }
    void Selected(bool selected);
    void CallShieldHellFire(float time);
}
