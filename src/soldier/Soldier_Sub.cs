/*
 * Exposes a soldier through ISoldier by forwarding selection, the tower land and tower soldier
 * links, and the hellfire shield to the Soldier_Control found in Awake.
 */
using UnityEngine;
namespace soldier{
	public class Soldier_Sub : Army_Sub, ISoldier {

		private Soldier_Control soldier_Control;

		protected override void Awake () {
			base.Awake();
			soldier_Control = GetComponent<Soldier_Control> ();
		}

		public void Selected(bool selected){
			soldier_Control.Selected (selected);
		}

		public ITowerLand iTowerLand { get{ return soldier_Control.iTowerLand; } set{ soldier_Control.iTowerLand = value; } }
		public ITowerSoldier iTowerSoldier { get{ return soldier_Control.iTowerSoldier; } set{ soldier_Control.iTowerSoldier = value; } }

		public void CallShieldHellFire(float time){
			soldier_Control.CallShieldHellFire(time);
		}
	}
}
