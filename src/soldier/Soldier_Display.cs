/*
 * Shows a soldier's selection marker, level skin and hellfire shield effect. The shield effect is
 * made once and parented to the soldier, and later calls only restart its timer. ResetParam ends
 * an active shield at once.
 */
using UnityEngine;
using Spine.Unity;
namespace soldier{
	public class Soldier_Display : MonoBehaviour {

		[SerializeField] SkeletonAnimation skeletonAnimation;
		[SerializeField] [SpineSkin()] string[] skins;
		[SerializeField] GameObject selectedObj;
		// Use this for initialization
		void Awake () {
			Selected (false);
		}
		public void Selected (bool selected) {
			selectedObj.SetActive (selected);
		}

		public void SetSkin(int level){
			GameObject eff = CallEffect.Call(3);
			eff.SetActive (true);
			eff.transform.SetParent(transform);
			eff.transform.position = transform.position + new Vector3 (0f, 0f, -0.1f);
			// Level 1 uses skins[0]; a level outside 1 to skins.Length throws.
			skeletonAnimation.Skeleton.SetSkin(skins[level - 1]);
		}
		bool isHellFire;
		GameObject effShiledHellFire;
		public void CallShieldHellFire(float time){
			if (!isHellFire) {
				effShiledHellFire = CallEffect.Call(19);
				effShiledHellFire.SetActive(true);
				effShiledHellFire.transform.SetParent(transform);
				effShiledHellFire.transform.position = transform.position + new Vector3 (0f, 0f, -0.1f);
				isHellFire = true;
			}
			// Restarting the timer makes the last call decide the end: called at 0 s and again at
			// 3 s with 5 s each, the shield ends at 8 s.
			CancelInvoke ("EndHellFire");
			Invoke ("EndHellFire", time);
		}

		void EndHellFire(){
			isHellFire = false;
			effShiledHellFire.SetActive (false);
			// Unparents the effect so it no longer follows this soldier.
			effShiledHellFire.transform.SetParent(null);
		}
		public void ResetParam () {
			if (isHellFire) {
				CancelInvoke ("EndHellFire");
				EndHellFire ();
			}
		}
	}
}
