/*
 * Exposes a hero through IHero by forwarding the range display, control flag, data, skill and
 * voice to the Hero_Control found in Awake.
 */
using UnityEngine;

namespace hero{
	public class Hero_Sub : Army_Sub, IHero {	

		private Hero_Control hero_Control;

		protected override void Awake () {
			base.Awake();
			hero_Control = GetComponent<Hero_Control> ();
		}

		public void ShowRanger(bool show){
			hero_Control.ShowRanger(show);
		}

		public bool canControl { get { return hero_Control.canControl; } }

		public HeroData heroData { get { return hero_Control.heroData; } }

		public SkillHero SkillHero { get { return hero_Control.SkillHero; } }

		public string soundVoice { get { return hero_Control.soundVoice; } }
	}
}
