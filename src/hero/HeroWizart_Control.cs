/*
 * Wizard hero control; adds no behaviour to Hero_Control but gives a separate type.
 */
using UnityEngine;

namespace hero{
	public class HeroWizart_Control : Hero_Control {

	}
}
