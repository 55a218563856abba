/*
 * Move-soldier item: Action and Reset pass straight to the base's InvokeAction and InvokeReset.
 */
using UnityEngine;

namespace upgradeTowerInGame
{
    public class ItemMoveSoldier : ItemUpgradeTower, IItemUpgradeTower
    {
        public void Action()
        {
            InvokeAction();
        }

        public void Reset()
        {
            InvokeReset();
        }
    }
}
