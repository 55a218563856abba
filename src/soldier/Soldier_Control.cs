/*
 * Soldier control that routes selection, tower links and the hellfire shield to its display and
 * data components. Setting Level refills Hp and changes the skin. Destroying the character also
 * deselects it and ends any active shield.
 */
using UnityEngine;
namespace soldier{
	public class Soldier_Control : Army_Control {

		private Soldier_Display soldier_Display;
		private Soldier_Data soldier_Data;
		protected override void Awake () {
			base.Awake();
			soldier_Display = GetComponent<Soldier_Display> ();
			soldier_Data = GetComponent<Soldier_Data> ();
		}

		public override int Level {
			get {
				return base.Level;
			}
			set {
				base.Level = value;
				Hp = MaxHp;
				// The display indexes skins by level minus one, so the level must be from 1 to the
				// number of skins.
				soldier_Display.SetSkin (value);
			}
		}

		public void Selected(bool selected){
			soldier_Display.Selected (selected);
		}

		/// <summary>
		/// The tower links are stored on Soldier_Data; this control only passes them through.
		/// </summary>
		public ITowerLand iTowerLand { get{ return soldier_Data.iTowerLand; } set{ soldier_Data.iTowerLand = value; } }
		public ITowerSoldier iTowerSoldier { get{ return soldier_Data.iTowerSoldier; } set{ soldier_Data.iTowerSoldier = value; } }

		public override void DestroyCharacter ()
		{
			base.DestroyCharacter ();
			Selected (false);
			soldier_Display.ResetParam ();
		}

		public void CallShieldHellFire(float time){
			soldier_Display.CallShieldHellFire(time);
		}
	}
}
