/*
 * Sell item that shows the price with a plus sign, e.g. "+50" for 50. It invokes its action only
 * when OnAction receives a count of two.
 */
using UnityEngine;
using TMPro;

namespace upgradeTowerInGame
{
    public class ItemSellTower : ItemUpgradeTower_Confirm
    {
        [SerializeField] private TextMeshPro textCost;

        protected override void OnAction(int countAction)
        {
            base.OnAction(countAction);

            if (countAction == 2)
                InvokeAction();
        }

        public void Setup(int cost)
        {
            textCost.text = "+" + cost.ToString() ;
        }
    }
}
