/*
 * Holds health, maximum health and money for the match, and calls the subscribers to health or
 * money on every assignment. GamePlay_Control writes these values after updating the HUD.
 */
using System;
using UnityEngine;

public class GamePlay_Data : MonoBehaviour
{
    private int healthy;
    public int Healthy
    {
        get
        {
            return healthy;
        }
        set
        {
            healthy = value;
            // Listeners fire on every assignment, even when the value has not changed.
            CallOnChangeHealthy();
        }
    }
    private Action<int> onChangeHealthy;
    private void CallOnChangeHealthy()
    {
        if (onChangeHealthy != null)
        {
            onChangeHealthy(Healthy);
        }
    }
    public void AddEventOnChangeHealthy(Action<int> action)
    {
        onChangeHealthy += action;
        // Each new subscriber invokes the whole multicast delegate, so listeners added earlier are
        // called again with the same value.
        CallOnChangeHealthy();
    }
    // ---------------------------------------------------------
    public int MaxHealthy { get; set; }
    // ---------------------------------------------------------
    private Action<int> onChangeMoney;
    private int money;
    public int Money
    {
        get
        {
            return money;
        }
        set
        {
            money = value;
            CallOnChangeMoney();
        }
    }
    public void AddEventOnChangeMoney(Action<int> action)
    {
        onChangeMoney += action;
        // As with health, a new money listener re-invokes every earlier listener too.
        CallOnChangeMoney();
    }
    public void CallOnChangeMoney()
    {
        if (onChangeMoney != null)
        {
            onChangeMoney(Money);
        }
    }
}
