/*
 * Archer control that reports whether the fast-attack skill is active and, on death, resets that
 * skill so its flag and timer end.
 */
using UnityEngine;
namespace hero{
	public class HeroArcher_Control : Hero_Control {

		public bool isSkillFastAttack{ get { return heroArcher_SkillFastAttack.isSkill; } }

		HeroArcher_SkillFastAttack heroArcher_SkillFastAttack;
		protected override void Awake () {
			base.Awake();
			heroArcher_SkillFastAttack = GetComponent<HeroArcher_SkillFastAttack> ();
		}
		public override void Die(){
			base.Die ();
			heroArcher_SkillFastAttack.ResetParam ();
		}
	}
}
