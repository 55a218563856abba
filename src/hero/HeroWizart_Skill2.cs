/*
 * Lightning skill. It plays the skill animation, shakes the camera and drops a bolt at the target
 * point. Targets are the colliders found once at the start within radius 1, so anything that
 * enters later is not struck. Each living one gets a bolt, 5000 damage, a 2-second stun and
 * another shake, with a 0.2 s pause before the next. isUseSkill stays true until the last target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
namespace hero{
	public class HeroWizart_Skill2 : Hero_Skill {

		[SerializeField] GameObject lightningSource;
		[SerializeField] [SpineAnimation()] string stateSkill;
		[SerializeField] LayerMask layerOpponent = 0;
		List<GameObject> listLightning = new List<GameObject>();

		float ranger{get{return 1f;}}
		float damage{get{return 5000f;}}

		public override void Action (Vector3 position, float timeSkill)
		{
			base.Action (position, timeSkill);
			StartCoroutine (ActionControl (position, timeSkill));
		}

		IEnumerator ActionControl(Vector3 position, float timeSkill){
			isUseSkill = true;
			hero_Control.ForceAnimation (stateSkill, false);
			mainCamera.Camera_Sub.Instance.Vibrate (0.2f);
			GameObject lightning = StaticFunc.PoolingObj (listLightning, lightningSource);
			lightning.SetActive (true);
			lightning.transform.position = position;
			Collider2D[] cols = Physics2D.OverlapCircleAll (position, ranger, layerOpponent);
			for (int i = 0; i < cols.Length; i++) {
				ICharacter iCharacter = cols [i].GetComponent<ICharacter> ();
				if (iCharacter != null && iCharacter.isLife ()) {
					lightning = StaticFunc.PoolingObj (listLightning, lightningSource);
					lightning.SetActive (true);
					lightning.transform.position = cols [i].transform.position + new Vector3 (0f, 0f, -0.001f);
					iCharacter.Hit (damage);
					iCharacter.Stun (2f);
					mainCamera.Camera_Sub.Instance.Vibrate (0.2f);
					// With four living targets the skill holds isUseSkill for about 0.8 s.
					yield return new WaitForSeconds (0.2f);
				}
			}
			isUseSkill = false;
		}
	}
}
