using UnityEngine;
using Spine.Unity;
namespace hero{
	/// <summary>
	/// Wizard skill that walks to a point, then hits enemies within 0.5 units for 1500 at the
	/// skill's event.
	/// </summary>
	public class HeroWizart_Skill1 : Hero_Skill {

		[SerializeField] [SpineAnimation()] string stateSkill;
		[SerializeField] [SpineEvent()] string eventSkill;
		[SerializeField] LayerMask layerOpponent = 0;

		protected override void Start () {
			base.Start();
			hero_Control.AddEventComplete (OnComplete);
			hero_Control.AddEvent (OnEvent);
		}
		void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e){
			if (trackEntry.Animation.Name == stateSkill && e.Data.Name == eventSkill) {
				Collider2D[] cols = Physics2D.OverlapCircleAll (posAtk, 0.5f, layerOpponent);
				for (int i = 0; i < cols.Length; i++) {
					ICharacter ichar = cols [i].GetComponent<ICharacter> ();
					if (ichar != null && ichar.isLife ()) {
						ichar.Hit (damage);
					}
				}
			}
		}

		void OnComplete(Spine.TrackEntry trackEntry){
			if (trackEntry.Animation.Name == stateSkill) {
				isUseSkill = false;
				hero_Control.SetCanAttack (true);
			}
		}

		float damage{get{return 1500f;}}
		Vector3 posAtk{get{return transform.position;}}

		public override void Action (Vector3 position, float timeSkill)
		{
			if (!isUseSkill) {				
				// Normal attacks stay off until the skill animation completes.
				hero_Control.SetCanAttack (false);
				 hero_Control.posStand = hero_Control.MoveTo (position, (bool isMove)=>{
					// The skill fires only if the move reports success. A failure while the hero
					// already stands at the point ends the move, so attacks come back; a failure
					// farther off is followed by a teleport that reports success.
					if (isMove) {
						isUseSkill = true;
						base.Action (position, timeSkill);
						hero_Control.ForceAnimation (stateSkill, false);
					} else if (Vector3.Distance (transform.position, position) <= GetComponent<PolyNavAgent> ().stoppingDistance) {
						hero_Control.SetCanAttack (true);
					}
				});
			}
		}
	}
}
