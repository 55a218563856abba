/*
 * Heals the unit by 4% of MaxHp every second, starting 5 seconds after AutoHeal. Calling AutoHeal
 * again restarts that delay, and StopAutoHeal ends it.
 */
using UnityEngine;

[RequireComponent(typeof(Army_Control))]
public class Army_AutoHeal : MonoBehaviour
{
    Army_Control army_Control;

    private void Awake()
    {
        army_Control = GetComponent<Army_Control>();
    }

    public void StopAutoHeal()
    {
        CancelInvoke(nameof(Heal));
    }

    public void AutoHeal()
    {
        StopAutoHeal();
        InvokeRepeating(nameof(Heal), 5f, 1f);
    }

    void Heal()
    {
        army_Control.Heal(army_Control.MaxHp * 0.04f);
    }
}
