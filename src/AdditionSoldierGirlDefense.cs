/*
 * Places a defensive soldier at the spot where this object sits on the UI camera, converted to a
 * world point on the main camera. If no wall collider is at that point, the soldier is reset to
 * level 1, moved there, plays its appear animation and then loops idle, and gets an effect and a
 * life count before onAction runs. If a wall is there, a failure effect plays and the object
 * deactivates, which is also all Cancel does.
 */
using UnityEngine;
using Spine.Unity;
using soldier;
public class AdditionSoldierGirlDefense : MonoBehaviour, IAddition {

	[SerializeField] [SpineAnimation()] string stateApear ;
	[SerializeField] [SpineAnimation()] string stateIdle;
	[SerializeField] soldier.SoldierGirlDefense_Life soldierGirlDefense_Life;
	soldier.Soldier_Control soldier_Control;
	bool init;
	[SerializeField] LayerMask layerWall = 0;
	void Awake () {
		soldier_Control = GetComponent<soldier.Soldier_Control> ();
	}
	void OnEnable(){
		// The first enable comes before Start, so the init flag skips it and Start plays idle
		// instead; later enables replay idle here.
		if (init) {
			soldier_Control.CallAnimation (stateIdle, false);
		}
	}
	// Use this for initialization
	void Start () {
		init = true;
		soldier_Control.CallAnimation (stateIdle, false);
	}
	public System.Action onAction  { get; set; }
	public void Action(){
		Vector3 posSpawn = transform.position;
		posSpawn = CameraManager.GetCamera ("main").ScreenToWorldPoint (CameraManager.GetCamera ("ui").WorldToScreenPoint (posSpawn));
		// z copies y, the same convention the wizard movement uses for the points it returns.
		posSpawn.z = posSpawn.y;
		if (!StaticFunc.HasCollider (posSpawn, layerWall)) {			
			soldier_Control.Init ();
			// The Soldier_Control Level setter also refills Hp to MaxHp and applies the skin for
			// that level.
			soldier_Control.Level = 1;			
			soldier_Control.CallAnimation (stateApear, false);
			soldier_Control.AddAnimation (stateIdle, true);
			transform.position = posSpawn;
			soldier_Control.posStand = posSpawn;
			GameObject eff = CallEffect.Call ((int)EnumEffect.EnumEffect.defenseEffect);
			eff.SetActive (true);
			eff.transform.position = posSpawn + new Vector3 (0f, 0f, -0.1f);
			soldierGirlDefense_Life.CountLife ();
			AudioManager.PlaySoundStatic ("CaveVoice");
			if(onAction != null){
				onAction.Invoke ();
			}
		} else {
			GameObject eff = CallEffect.Call ((int)CallEffect.TypeEffect.throwShit);
			eff.SetActive (true);
			eff.transform.position = transform.position;
			gameObject.SetActive (false);
		}
	}

	public void OnDrag(){
		
	}

	public void Cancel(){
		gameObject.SetActive (false);
	}
}
