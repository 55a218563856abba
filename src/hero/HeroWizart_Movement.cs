/*
 * Wizard movement that teleports instead of walking long or unreachable paths. MoveTo stores the
 * landing point in endPoint and queues teleport-start, teleport-end (or teleport-attack above
 * skill level 2) and idle. When teleport-start completes, the hero jumps to endPoint; when an end
 * animation completes, OnMoveTo(true) reports the move done. The teleport-attack event hits living
 * opponents within 0.5 for 1000.
 */
using UnityEngine;
using Spine.Unity;

namespace hero{
	public class HeroWizart_Movement : Army_Movement {

		private Hero_Control hero_Control;
		[SerializeField] [SpineAnimation] private string stateTeleStart;
		[SerializeField] [SpineAnimation] private string stateTeleEnd;
		[SerializeField] [SpineAnimation] private string stateTeleEndAttack;
		[SerializeField] [SpineEvent()] private string eventAttack;
		private Vector3 endPoint = Vector3.zero;
		[SerializeField] private LayerMask layerOpponent = 0;

		protected override void Awake () {
			base.Awake();
			hero_Control = GetComponent<Hero_Control> ();
		}

		protected override void Start () {
			base.Start();
			army_Control.AddEventComplete (OnCompleteAnimation);
			army_Control.AddEvent (OnEvent);
		}

		void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e){
			if (trackEntry.Animation.Name == stateTeleEndAttack && e.Data.Name == eventAttack) {
				Collider2D[] cols = Physics2D.OverlapCircleAll (transform.position, 0.5f, layerOpponent);
				for (int i = 0; i < cols.Length; i++) {
					ICharacter ichar = cols [i].GetComponent<ICharacter> ();
					if (ichar != null && ichar.isLife ()) {
						ichar.Hit (damage);
					}
				}
			}
		}

		void OnCompleteAnimation(Spine.TrackEntry trackEntry){
			if (trackEntry.Animation.Name == stateTeleStart) {
				// This is where the teleport actually moves the hero; MoveTo only stores the
				// point.
				transform.position = endPoint;
			}
			if (trackEntry.Animation.Name == stateTeleEnd || trackEntry.Animation.Name == stateTeleEndAttack) {
				OnMoveTo (true);
			}
		}

		bool isIntrinsic1{
			get{
				return hero_Control.GetLevelSkill (0) > 2;
			}
		}

		float damage{get{return 1000f;}}

		public override Vector3 MoveTo (Vector3 destination)
		{
			
			// A hero that cannot move gets its current position back and no move starts.
			if (army_Control.canMove) {
				Vector3 posMove = base.MoveTo (destination);
				if (Vector3.Distance (transform.position, destination) > nav.stoppingDistance) {
					// distanceMove of -1 means the navigation found no path; a path longer than
					// distanceCheckAttack also switches to teleporting.
					if (nav.distanceMove > army_Control.armyData.distanceCheckAttack || nav.distanceMove == -1) {
						if (nav.distanceMove == -1) {
							posMove = destination;
							// Briefly places the hero at the destination, asks nav for that
							// destination, takes nav.endPoint as the landing point, and then
							// restores the real position.
							Vector3 posTemp = transform.position;
							transform.position = destination;
							nav.SetDestination (destination);
							posMove = nav.endPoint;
							transform.position = posTemp;
						}
						// The walk the base MoveTo started is stopped, since the teleport
						// animations take over.
						StopMove ();
						army_Control.CallAnimation (stateTeleStart, false);
						army_Control.AddAnimation (isIntrinsic1 ? stateTeleEndAttack : stateTeleEnd, false);
						army_Control.AddAnimation (stateIdle, true);
					}
				} 
				posMove.z = posMove.y;
				// OnCompleteAnimation reads this when teleport-start finishes.
				endPoint = posMove;
				return posMove;
			}
			return transform.position;
		}
	}
}
