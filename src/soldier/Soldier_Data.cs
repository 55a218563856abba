/*
 * Soldier data holding its tower links; Init sets the level back to 1 after the base init.
 */
using UnityEngine;
using Spine.Unity;
namespace soldier{
	public class Soldier_Data : Army_Data {
		public ITowerLand iTowerLand{ get; set; }
		public ITowerSoldier iTowerSoldier{ get; set; }
		public override void Init ()
		{
			base.Init ();
			Level = 1;
		}
	}
}
