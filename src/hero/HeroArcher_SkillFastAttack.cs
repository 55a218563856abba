/*
 * Makes the archer's fast-attack flag true for the skill duration. Action starts a coroutine that
 * sets the flag, waits timeSkill and clears it; ResetParam stops that coroutine early and clears
 * the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace hero{
	public class HeroArcher_SkillFastAttack : Hero_Skill {

		public bool isSkill{ get; set; }
		private float timeSkill;
		private Coroutine skillControl;
		public override void Action (Vector3 position, float timeSkill)
		{
			base.Action (position, timeSkill);
			this.timeSkill = timeSkill;
			skillControl = StartCoroutine (SkillControl ());
			AudioManager.PlaySoundStatic ("HeroArcherSkill2");
		}

		IEnumerator SkillControl(){
			isSkill = true;			
			yield return new WaitForSeconds (timeSkill);
			isSkill = false;
		}

		public override void ResetParam ()
		{
			base.ResetParam ();
			// Skipping the stop would let an old coroutine clear the flag in the middle of a later
			// use.
			if (skillControl != null) {
				StopCoroutine (skillControl);
			}
			isSkill = false;
		}
	}
}
