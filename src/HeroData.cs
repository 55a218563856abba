/*
 * Hero stats on top of ArmyData: a reborn time, plus a duration and reload time for each of the
 * two skills.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Hero/Hero Data")]
public class HeroData : ArmyData {
    public float timeReborn;
    public float timeSkill1;
    public float timeReloadSkill1;
    public float timeSkill2;
    public float timeReloadSkill2;
}
