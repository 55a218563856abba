/*
 * Base hero skill. Action shows the skill effect for the given time and invokes onUseSkill;
 * ResetParam hides it and clears isUseSkill, which subclasses hold true while a skill runs.
 */
using UnityEngine;

namespace hero{
	public class Hero_Skill : MonoBehaviour {

		[SerializeField] private GameObject effSkill;
		public System.Action onUseSkill { get; set; }
		protected bool isUseSkill = false;
		public bool IsUseSkill { get { return isUseSkill; } }
		protected Hero_Control hero_Control;
		// Use this for initialization
		protected virtual void Awake () {
			hero_Control = GetComponent<Hero_Control> ();
		}
		protected virtual void Start () {
		}

		public virtual void Action(Vector3 position, float timeSkill){
			effSkill.SetActive (true);
			effSkill.GetComponent<Effect>().Life(timeSkill);
			if (onUseSkill != null) {
				onUseSkill.Invoke ();
			}
		}

		public virtual void ResetParam(){
			effSkill.SetActive (false);
			isUseSkill = false;
		}
	}
}
