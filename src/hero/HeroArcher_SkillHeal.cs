/*
 * Heal skill. Once at the start, it fully heals each living character on the heal layer within
 * radius 20 and attaches an effect that hides when that character dies. Then it heals the caster
 * by 1200 every half second until the skill time is used up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace hero{
	public class HeroArcher_SkillHeal : Hero_Skill {

		float timeHeal;
		[SerializeField] LayerMask layerHeal = 0;
		public override void Action (Vector3 position, float timeSkill)
		{
			base.Action (position, timeSkill);
			this.timeHeal = timeSkill;
			StartCoroutine (HealControl ());
			AudioManager.PlaySoundStatic ("HeroArcherSkill1");
		}

		float damageHeal{get{return 1200f;}}
		IEnumerator HealControl(){
			Collider2D[] cols = Physics2D.OverlapCircleAll (transform.position, 20f, layerHeal);
			for (int i = 0; i < cols.Length; i++) {
				ICharacter ichar = cols [i].GetComponent<ICharacter> ();
				if (ichar.isLife ()) {
					ichar.Heal (ichar.MaxHp);
					GameObject eff = CallEffect.Call (9);
					eff.SetActive (true);
					eff.transform.position = cols [i].transform.position + new Vector3 (0f, 0f, -0.1f);
					ichar.AddEventOnDie(delegate{
						eff.SetActive(false);
						eff.transform.SetParent(null);
					});
				}

			}
			// The first tick runs at once. With timeHeal 3, t goes 3, 2.5 … 0.5, giving six ticks
			// and 7200 Hp in total.
			float t = timeHeal;
			WaitForSeconds waitUpdate = new WaitForSeconds (0.5f);
			while (t > 0) {				
				// Each tick calls up a new effect and registers one more on-die handler for it.
				GameObject eff = CallEffect.Call(9);
				eff.SetActive (true);
				eff.transform.position = transform.position+new Vector3(0f, 0f, -0.1f);
				hero_Control.AddEventOnDie (delegate {
					eff.SetActive (false);
					eff.transform.SetParent(null);
				});
				hero_Control.Heal (damageHeal);
				t -= 0.5f;
				yield return waitUpdate;
			}
		}
	}
}
