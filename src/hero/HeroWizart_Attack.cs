/*
 * Wizard attack. It walks to attack range, faces the target and plays the attack animation. On the
 * attack event it fires a pooled fireball. Above skill level 11, the damage doubles against a
 * target that cannot move. Above skill level 7, the fireball's collision also splashes half damage
 * on every living opponent within 0.3.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

namespace hero{
	public class HeroWizart_Attack : Hero_Attack {
		[SerializeField] [SpineAnimation] private string stateAttack;
		[SerializeField] [SpineAnimation] private string stateIdle;
		[SerializeField] [SpineEvent()] private string eventAttack;
		private HeroWizart_Control heroWizart_Control;
		[SerializeField] GameObject weaponSource;
		[SerializeField] Transform positionAttack;
		// Use this for initialization
		protected override void Awake ()
		{
			base.Awake ();
			heroWizart_Control = GetComponent<HeroWizart_Control> ();
		}
		protected override void Start () {
			base.Start();
			heroWizart_Control.AddEvent (OnEvent);
		}
		protected override void AttackOpponent (GameObject opponent)
		{
			base.AttackOpponent (opponent);
			// Stops ranger short of the opponent, or stays put if the hero is already closer than
			// that.
			Vector3 posMove = Vector3.MoveTowards (opponent.transform.position, transform.position, ranger);
			moveToAttack = false;
			heroWizart_Control.MoveTo (posMove, (bool a)=>{
				moveToAttack = true;
				heroWizart_Control.RotateFollow(opponent.transform.position);
				heroWizart_Control.CallAnimation (stateAttack, false);
				heroWizart_Control.AddAnimation (stateIdle, true);
			});
		}

		float damage{get{return heroWizart_Control.heroData.damage;}}

		bool isIntrinsic2{
			get{
				return heroWizart_Control.GetLevelSkill (0) > 7;
			}
		}

		bool isIntrinsic3{
			get{
				return heroWizart_Control.GetLevelSkill (0) > 11;
			}
		}

		List<GameObject> listWeapon = new List<GameObject>();
		void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e){
			// Both the animation and the event name must match, so an event of the same name in
			// another animation is ignored.
			if (trackEntry.Animation.Name == stateAttack && e.Data.Name == eventAttack) {
				GameObject opponent = this.opponent;
				GameObject weapon = StaticFunc.PoolingObj (listWeapon, weaponSource);
				weapon.SetActive (true);
				weapon.transform.position = positionAttack.position;
				// This local holds the possibly doubled damage, and the splash handler captures
				// it. Base 400 against a target that cannot move gives 800 for the fireball and
				// 400 for each splash hit.
				float damage = this.damage;
				// FireBall.Fire drops the shot when the opponent was cleared before the event.
				if (isIntrinsic3 && opponent != null) {
					ICharacter ichar = opponent.GetComponent<ICharacter> ();
					if (!ichar.canMove) {
						damage = damage * 2f;
					}
				}
				weapon.GetComponent<FireBall> ().Fire (gameObject, opponent, damage);
				// Assigning, not adding, replaces any handler a pooled fireball kept from an
				// earlier shot.
				weapon.GetComponent<FireBall> ().onCollision = delegate {
					if (isIntrinsic2) {
						GameObject effExplosive = CallEffect.Call(24);
						effExplosive.SetActive (true);
						effExplosive.transform.position = weapon.transform.position + new Vector3 (0f, 0f, -0.001f);
						Collider2D[] cols = Physics2D.OverlapCircleAll (weapon.transform.position, 0.3f, layerOpponent);
						for (int i = 0; i < cols.Length; i++) {
							ICharacter ichar = cols [i].GetComponent<ICharacter> ();
							if (ichar != null && ichar.isLife ()) {
								ichar.Hit (damage / 2f);
							}
						}
					}
				};
			}
		}
	}
}
