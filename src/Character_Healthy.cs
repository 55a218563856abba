/*
 * Stores a character's hit points and tells subscribers, as a fraction of max HP, whenever HP is
 * set. The fraction comes from the incoming value before it is stored, using MaxHp from the
 * Character_Control that Awake fetches. For example, setting 30 with MaxHp 120 sends 0.25.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Character_Healthy : MonoBehaviour
{
    private Character_Control character_Control;

    private Action<float> onChangeHp;
    private float hp;
    protected virtual void Awake()
    {
        character_Control = GetComponent<Character_Control>();
    }
    public float Hp
    {
        get => hp;
        set
        {
            if (onChangeHp != null)
                onChangeHp(value / character_Control.MaxHp);
            hp = value;
        }
    }

    public bool isLife()
    {
        return Hp > 0;
    }


    /// <summary>
    /// Adds the action only if it is not already in the invocation list, so registering the same
    /// delegate twice still leaves a single subscription.
    /// </summary>
    public void AddEventOnChangeHp(Action<float> action)
    {
        if (onChangeHp != null)
        {
            var deleg = new List<Delegate>(onChangeHp.GetInvocationList());
            if (!deleg.Contains(action))
                onChangeHp += action;
        }
        else onChangeHp += action;
    }

}
