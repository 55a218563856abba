/*
 * Keeps the blood object visible at full health as well, and hides it only when the percentage is
 * 0.
 */
using UnityEngine;

public class CharacterAlwaysShowBlood_Display : Character_Display
{
    public override void SetPercentBloodBar(float percent)
    {
        base.SetPercentBloodBar(percent);
        ActiveBlood(percent > 0);
    }
}
