/*
 * On each mouse release, selects the upgrade item at the pointer's world position, or none. The
 * setter resets the previous item when the selection changes and calls Action on any non-null
 * selection. Repeated taps on the same item therefore reach Action each time, with no Reset in
 * between.
 */
using UnityEngine;
namespace upgradeTowerInGame
{
    public class CircleUpgradeTower_Handle : MonoBehaviour
    {
        #region Attribute
        private IItemUpgradeTower iIUT;
        private bool canControl
        {
            get { return true; }
        }
        #endregion
        #region Method
        private void Update()
        {
            Control();
        }

        private Vector2 mousePos
        {
            get { return mainCamera.Camera_Sub.Instance.cameraView.ScreenToWorldPoint(Input.mousePosition); }
        }

        public void Reset()
        {
            iItemUpgradeTower = null;
        }

        private IItemUpgradeTower iItemUpgradeTower
        {
            get { return iIUT; }
            set
            {
                if (value != iIUT)
                {
                    if (iIUT != null)
                        iIUT.Reset();

                    iIUT = value;
                }

                if (value != null)
                    value.Action();
            }
        }

        private void Control()
        {
            if (canControl && UpOver())
            {
                // Releasing over empty space selects null, which resets the old item.
                iItemUpgradeTower = StaticFunc.GetObjAtPosition<IItemUpgradeTower>(mousePos);
            }
        }

        private bool UpOver()
        {
            return Input.GetMouseButtonUp(0);
        }
        #endregion
    }
}
