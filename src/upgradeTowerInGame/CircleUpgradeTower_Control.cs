/*
 * Routes opening and closing of the tower upgrade circle to sibling components on the same object.
 * Setup with a land clears the selected item, has the Setup component place and fill the circle,
 * then pans the camera to it. Setup with null also closes the sell and extra panels, and the Setup
 * component hides and clears the circle. The properties expose the Setup component's current land
 * and its per-type dictionaries.
 */
using System.Collections.Generic;
using UnityEngine;

namespace upgradeTowerInGame
{
    public class CircleUpgradeTower_Control : MonoBehaviour
    {
        private CircleUpgradeTower_Setup circleUpgradeTower_Setup;
        private CircleUpgradeTower_Handle circleUpgradeTower_Handle;
        private CircleUpgradeTower_HandleTower circleUpgradeTower_HandleTower;
        private CircleUpgradeTower_AnchorScreen circleUpgradeTower_AnchorScreen;

        #region Basic
        void Awake()
        {
            circleUpgradeTower_Setup = GetComponent<CircleUpgradeTower_Setup>();
            circleUpgradeTower_Handle = GetComponent<CircleUpgradeTower_Handle>();   
            circleUpgradeTower_HandleTower = GetComponent<CircleUpgradeTower_HandleTower>();
            circleUpgradeTower_AnchorScreen = GetComponent<CircleUpgradeTower_AnchorScreen>();
        }
        #endregion
        #region Method

        public void Setup(ITowerLand iTowerLand)
        {
            if (iTowerLand == null)
                circleUpgradeTower_HandleTower.Reset();
                
            circleUpgradeTower_Handle.Reset();

            circleUpgradeTower_Setup.Setup(iTowerLand);

            if (iTowerLand != null)
            {
                // Runs after the circle has been moved and scaled, so the anchor reads its
                // collider where it now is.
                circleUpgradeTower_AnchorScreen.SetAnchor();
            }
        }
        #endregion
        #region Attribute
        public ITowerLand iTowerLand
        {
            get { return circleUpgradeTower_Setup.iTowerLand; }
        }

        public Dictionary<string, GameObject> dictionaryShowInfoTowerObj
        {
            get { return circleUpgradeTower_Setup.dictionaryShowInfoTowerObj; }
        }

        public Dictionary<string , TowerUpgradeInGame> dictionaryTowerUpgradeInGame
        {
            get { return circleUpgradeTower_Setup.dictionaryTowerUpgradeInGame; }
        }

        #endregion
    }
}
