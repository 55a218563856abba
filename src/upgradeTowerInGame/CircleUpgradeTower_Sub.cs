/*
 * Exposes the upgrade circle through ICircleUpgradeTower and ICircleUpgradeTower_Setup. Setup
 * forwards the land, or null to close, to CircleUpgradeTower_Control on the same object.
 */
using UnityEngine;

namespace upgradeTowerInGame
{
    public class CircleUpgradeTower_Sub : MonoBehaviour, ICircleUpgradeTower, ICircleUpgradeTower_Setup
    {
        private CircleUpgradeTower_Control circleUpgradeTower_Control;

        #region Basic
        void Awake()
        {
            circleUpgradeTower_Control = GetComponent<CircleUpgradeTower_Control>();
        }
        #endregion
        #region Method
        public void Setup(ITowerLand iTowerLand)
        {
            circleUpgradeTower_Control.Setup(iTowerLand);
        }
        #endregion
    }
}
