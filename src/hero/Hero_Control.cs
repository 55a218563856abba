/*
 * Hero version of Army_Control that adds a range display, skill data and a movement helper, all
 * found in Awake. Init hands the hero to AdditionMoveHero, sizes the range display from
 * armyData.ranger and starts the idle animation named in Hero_Data. Die also resets both skills,
 * and movement or control is blocked while either skill is in use.
 */
using UnityEngine;
namespace hero
{
    public class Hero_Control : Army_Control
    {
        private AdditionMoveHero additionMoveHero;
        private Hero_Display hero_Display;
        private Hero_Data hero_Data;
        protected override void Awake()
        {
            base.Awake();
            hero_Display = GetComponent<Hero_Display>();
            additionMoveHero = GetComponent<AdditionMoveHero>();
            hero_Data = GetComponent<Hero_Data>();
        }
        public override void Init()
        {
            base.Init();
            additionMoveHero.SetHero(gameObject);
            hero_Display.SetRanger(armyData.ranger);
            CallAnimation(hero_Data.stateInit, true);
        }
        public override void Die()
        {
            base.Die();
            hero_Data.ResetParam();
        }
        public void ShowRanger(bool show)
        {
            hero_Display.ShowRanger(show);
        }
        /// <summary>
        /// The hero cannot move or be controlled while either of its two skills is running.
        /// </summary>
        public override bool canMove => base.canMove
            && !hero_Data.SkillHero.hero_Skill1.IsUseSkill
            && !hero_Data.SkillHero.hero_Skill2.IsUseSkill;
        public bool canControl => canMove;
        public HeroData heroData => (HeroData)armyData;
        public SkillHero SkillHero => hero_Data.SkillHero;
        public string soundVoice => hero_Data.soundVoice;
        public int GetLevelSkill(int skillIndex)
        {
            return hero_Data.GetLevelSkill(skillIndex);
        }
    }
}
