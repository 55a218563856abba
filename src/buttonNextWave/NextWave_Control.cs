/*
 * Acts as the front of one next-wave button, routing calls to the follow and display components on
 * the same object. OnSelected writes both the visual state and the handle's flag, so isSelected
 * reads back what was last set.
 */
using UnityEngine;

namespace buttonNextWave
{
    public class NextWave_Control : MonoBehaviour
    {
        private NextWave_Display display;
        private NextWave_Follow  follow;

        private NextWave_Handle nextWave_Handle;

        private void Awake()
        {
            display        = GetComponent<NextWave_Display>();
            follow         = GetComponent<NextWave_Follow>();
            nextWave_Handle = GetComponent<NextWave_Handle>();
        }

        public void Follow(Vector3 pos, TypeCharacterMove typeMove, bool fill)
        {
            follow.FollowTarget(pos, fill);
            display.SetType(typeMove);
        }

        /// <summary>
        /// Defaults fill to true, which restarts the fill timer from full.
        /// </summary>
        public void Follow(Vector3 pos, TypeCharacterMove typeMove)
        {
            Follow(pos, typeMove, true);
        }

        public void OnSelected(bool onSelected)
        {
            display.OnSelected(onSelected);
            nextWave_Handle.isSelected = onSelected;
        }

        public bool  isSelected   => nextWave_Handle.isSelected;
        public float Percent      => follow.Percent;
        /// <summary>
        /// Bonus and Percent are the values last computed by the follow component, updated every
        /// frame.
        /// </summary>
        public int   Bonus        => follow.Bonus;

        public void SetBonusDisplay(int bonus)
        {
            display.SetBonusDisplay(bonus);
        }
    }
}
