/*
 * Archer attack logic. It walks to attack range, faces the target and picks a near, upward or
 * normal shot animation. On the Spine attack event it fires pooled arrows whose damage depends on
 * the fast-attack skill and on skill-level bonuses. The near-attack event applies a direct hit
 * instead. Slow, critical hit and percent-of-Hp bonus unlock at skill levels above 2, 7 and 11.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
namespace hero{
	public class HeroArcher_Attack : Hero_Attack {

		[SerializeField] [SpineAnimation] private string stateAttack;
		[SerializeField] [SpineAnimation] private string stateFastAttack;
		[SerializeField] [SpineAnimation] private string stateAttackUp;
		[SerializeField] [SpineAnimation] private string[] stateNearAttacks;
		[SerializeField] [SpineAnimation] private string stateIdle;
		[SerializeField] [SpineEvent()] private string eventAttack;
		[SerializeField] [SpineEvent()] private string eventNearAttack;

		[SerializeField] private GameObject arrowSource;
		[SerializeField] private GameObject arrowFastSource;
		[SerializeField] private Transform posFire;
		[SerializeField] private Transform posFireUp;

		private HeroArcher_Control heroArcher_Control;
		protected override void Awake () {
			base.Awake();
			heroArcher_Control = GetComponent<HeroArcher_Control> ();
		}
		// Use this for initialization
		protected override void Start () {
			base.Start();
			army_Control.AddEvent (OnEvent);
		}

		/// <summary>
		/// During the fast-attack skill, each arrow deals 15 times the base damage.
		/// </summary>
		private float damage{get{return army_Control.armyData.damage*(heroArcher_Control.isSkillFastAttack ? 15f : 1f);}}

		List<GameObject> listArrow = new List<GameObject>();
		List<GameObject> listFastArrow = new List<GameObject>();
		/// <summary>
		/// The fast-attack skill halves the attack interval, so 1.2 s becomes 0.6 s.
		/// </summary>
		protected override float timeAttack { get { return base.timeAttack * (heroArcher_Control.isSkillFastAttack ? 0.5f : 1f); } }

		bool hasSlow{
			get{
				return heroArcher_Control.GetLevelSkill (0) > 2;
			}
		}

		bool hasCrit{
			get{
				// This property rolls the 20% chance again on every read, so the fast-arrow choice
				// and the damage doubling in OnEvent use separate rolls.
				return heroArcher_Control.GetLevelSkill (0) > 7 && StaticFunc.RandomProbability (20);
			}
		}

		bool hasHurt{
			get{
				return heroArcher_Control.GetLevelSkill (0) > 11;
			}
		}

		protected override void AttackOpponent (GameObject opponent)
		{
			base.AttackOpponent (opponent);
			// Steps from the opponent toward the hero by ranger. Opponent at (0,0), hero at (5,0)
			// and ranger 2 give (2,0); if the hero is already closer than ranger, the result is
			// the hero's own position.
			Vector3 posMove = Vector3.MoveTowards (opponent.transform.position, transform.position, ranger);
			moveToAttack = false;
			// moveToAttack stays false until the move callback runs, which is when the shot
			// animation is chosen.
			army_Control.MoveTo (posMove, (bool a)=>{
				moveToAttack = true;
				// Within 0.5 of the target, a random melee animation plays. With x within 0.5,
				// meaning a nearly vertical line, the upward shot plays. Otherwise the normal shot
				// plays. The fast animation replaces both shots while the skill is active.
				string stateAtk = Vector3.Distance(posMove, opponent.transform.position) < 0.5f ? stateNearAttacks[Random.Range(0, stateNearAttacks.Length)] 
				: Mathf.Abs (posMove.x - opponent.transform.position.x) < 0.5f ? (heroArcher_Control.isSkillFastAttack ? stateFastAttack : stateAttackUp)
				: (heroArcher_Control.isSkillFastAttack ? stateFastAttack : stateAttack);
				army_Control.RotateFollow(opponent.transform.position);
				army_Control.CallAnimation (stateAtk, false);
				army_Control.AddAnimation (stateIdle, true);
			});
		}

		void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e){
			if (e.Data.Name == eventAttack && this.opponent != null) {				
				// The target is copied to a local so the slow callbacks act on it even if
				// this.opponent changes before the arrows land.
				GameObject opponent = this.opponent;
				bool isFastArrow = heroArcher_Control.isSkillFastAttack || hasCrit;
				float dmg = damage;
				if (hasCrit) {
					// A critical hit doubles the damage, so 100 becomes 200 before the Hp bonus.
					dmg = dmg * 2;
				}
				if (hasHurt) {
					// Adds 10% of the target's current Hp. At 2000 Hp that is 200 more.
					dmg += opponent.GetComponent<ICharacter> ().Hp * 0.1f;
				}
				// The fast animation sends one homing shot at the opponent and three more at
				// random points up to 0.3 around its position, each with full damage.
				if (trackEntry.Animation.Name == stateFastAttack) {
					GameObject arrow = StaticFunc.PoolingObj (isFastArrow ? listFastArrow : listArrow, isFastArrow ? arrowFastSource : arrowSource);
					arrow.SetActive (true);
					arrow.transform.position = posFire.position;
					arrow.GetComponent<IWeapon> ().Fire (opponent, dmg, delegate {
						if (hasSlow) {
							opponent.GetComponent<ICharacter> ().Slow (2f, 0.75f);
						}
					});
					for (int i = 0; i < 3; i++) {
						arrow = StaticFunc.PoolingObj (isFastArrow ? listFastArrow : listArrow, isFastArrow ? arrowFastSource : arrowSource);
						arrow.SetActive (true);
						arrow.transform.position = posFire.position;
						float randomX = Random.Range (-0.3f, 0.3f);
						float randomY = Random.Range (-0.3f, 0.3f);
						// The z offset reuses the y offset, so the aim point keeps the z-follows-y
						// convention.
						arrow.GetComponent<Arrow> ().Fire (opponent.transform.position + new Vector3 (randomX, randomY, randomY), layerOpponent, dmg, delegate {
							if (hasSlow) {
								opponent.GetComponent<ICharacter> ().Slow (2f, 0.75f);
							}
						});
					}
				} else {
					GameObject arrow = StaticFunc.PoolingObj (isFastArrow ? listFastArrow : listArrow, isFastArrow ? arrowFastSource : arrowSource);
					arrow.SetActive (true);
					arrow.transform.position = posFire.position;
					// The upward shot starts from the higher fire point.
					if (trackEntry.Animation.Name == stateAttackUp) {
						arrow.transform.position = posFireUp.position;
					}
					arrow.GetComponent<IWeapon> ().Fire (opponent, dmg, delegate {
						if (hasSlow) {
							opponent.GetComponent<ICharacter> ().Slow (2f, 0.75f);
						}
					});
				}
				AudioManager.PlaySoundStatic (heroArcher_Control.isSkillFastAttack ? "HeroArcherFireFastArrow" : "HeroArcherFireArrow");
			}
			// A melee hit lands only if the target is still set and alive when the event fires.
			if (e.Data.Name == eventNearAttack && this.opponent != null) {
				ICharacter ichar = this.opponent.GetComponent<ICharacter> ();
				if (ichar.isLife ()) {
					if (hasSlow) {
						this.opponent.GetComponent<ICharacter> ().Slow (2f, 0.75f);
					}
					ichar.Hit (damage);
					// The integer Random.Range excludes its upper bound, so one of three sounds, 1
					// to 3, plays.
					AudioManager.PlaySoundStatic ("HeroArcherNearAttack"+Random.Range(1, 4).ToString());
				}
			}
		}
	}
}
