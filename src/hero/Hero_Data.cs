/*
 * Holds a hero's two skill components together with its idle animation, type and voice name. Saved
 * levels are read from StaticData by hero type: three skill levels are cached once in Awake, and
 * the hero level is read in Init.
 */
using Spine.Unity;
using UnityEngine;
/// <summary>
/// Inspector-set pair of the hero's two skills, reset together on death.
/// </summary>
[System.Serializable]
public class SkillHero
{
    public hero.Hero_Skill hero_Skill1;
    public hero.Hero_Skill hero_Skill2;
}
namespace hero
{
    public class Hero_Data : Army_Data
    {
        [SerializeField]
        [SpineAnimation]
        private string stateIdle;
        [SerializeField]
        private SkillHero skillHero;
        [SerializeField]
        private TypeHero typeHero;
        [SerializeField]
        private string voice;
        private int[] levelSkill;
        protected override void Awake()
        {
            base.Awake();
            // Exactly three skill levels are cached, so GetLevelSkill accepts only indices 0 to 2.
            levelSkill = new int[3];
            for (int i = 0; i < 3; i++)
            {
                levelSkill[i] = StaticData.GetLevelSkillHero(typeHero, i);
            }
        }
        public override void Init()
        {
            // Level is assigned before base.Init, so anything base.Init derives from Level sees
            // the saved value.
            Level = StaticData.GetLevelHero(TypeHero);
            base.Init();

        }
        public string stateInit => stateIdle;
        public SkillHero SkillHero => skillHero;
        public TypeHero TypeHero => typeHero;
        public string soundVoice => voice;
        public void ResetParam()
        {
            skillHero.hero_Skill1.ResetParam();
            skillHero.hero_Skill2.ResetParam();
        }
        public int GetLevelSkill(int skillIndex)
        {
            return levelSkill[skillIndex];
        }
    }
}
