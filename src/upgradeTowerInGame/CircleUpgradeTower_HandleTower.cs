/*
 * Carries out the upgrade circle's buttons for the land set in CircleUpgradeTower_Control:
 * selling, moving soldiers, and previewing and buying normal and extra upgrades. Previews use the
 * per-type info object created by CircleUpgradeTower_Setup and show the next range on the land. A
 * purchase plays an effect, adds the cost to the land, subtracts it from money, then calls Setup
 * with the same land to rebuild the circle. Selling and moving soldiers call Setup(null) to close
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace upgradeTowerInGame
{
    public class CircleUpgradeTower_HandleTower : MonoBehaviour
    {
        private CircleUpgradeTower_Control circleUpgradeTower_Control;
        [SerializeField] private showInfo.ShowInfoSell showInfoSell;
        [SerializeField] private GameObject extraUpradeObj;
        [SerializeField] private ItemUpgradeTowerExtra[] itemsUpgradeTowerExtra;
        [SerializeField] private Transform[] towersUpgradeObj;
        /// <summary>
        /// Tower index chosen by ShowExtraUpgrade. UpgradeExtra, ShowInfoExtra and OffInfoExtra act
        /// on this tower.
        /// </summary>
        private int indexTowerSelected = 0;

        #region Basic
        void Awake()
        {
            circleUpgradeTower_Control = GetComponent<CircleUpgradeTower_Control>();
        }
        #endregion

        #region Method
        /// <summary>
        /// Needs a land to be set. Shows the confirmation panel with the land's sell price.
        /// </summary>
        public void ConfirmSell()
        {
            showInfoSell.gameObject.SetActive(true);
            showInfoSell.SetValue(circleUpgradeTower_Control.iTowerLand.costSell);
        }

        public void SellTower()
        {
            GameObject effect = CallEffect.Call(2);
            effect.SetActive(true);
            effect.transform.position = circleUpgradeTower_Control.iTowerLand.position + new Vector3(0, 0, -0.1f);

            circleUpgradeTower_Control.iTowerLand.SellTower();
            circleUpgradeTower_Control.Setup(null);

            AudioManager.PlaySoundStatic("Tower_Sell");
        }

        private IAdditionManager iAdditionManager
        {
            set { GetObject.Instance.iAdditionManager = value; }
        }

        public void MoveSoldier()
        {
            // The land is read before Setup(null), because that call clears the stored land and
            // circleUpgradeTower_Control.iTowerLand would be null afterwards.
            ITowerLand iTowerLand =  circleUpgradeTower_Control.iTowerLand;
            circleUpgradeTower_Control.Setup(null);
            if (iTowerLand.hasSoldier)
            {
                // Hands move-soldier control to the first soldier tower's manager through
                // GetObject.Instance.iAdditionManager. Random.Range(1, 4) on ints picks one of
                // three sound names, ending in 1 to 3.
                iAdditionManager = iTowerLand.listTower.Find(x => x.TypeTower == tower.TypeTower.towerSoldier).iAdditionMoveSoldierManager;
                AudioManager.PlaySoundStatic("Tower_ControlSoldier" + Random.Range(1, 4).ToString());
            }
        }

        private Dictionary<string, GameObject> dictionaryShowInfoTowerObj
        {
            get { return circleUpgradeTower_Control.dictionaryShowInfoTowerObj; }
        }

        public void ShowInfoTower(int towerIndex)
        {
            ITower iTower = GetITower(towerIndex);
            // The info object for this type must already exist. CircleUpgradeTower_Setup creates
            // it when the circle first shows a tower of that type.
            GameObject obj = dictionaryShowInfoTowerObj[iTower.TypeTower.ToString()];
            obj.GetComponent<showInfo.FollowObj>().SetTarget(transform);

            TowerData towerData = iTower.GetDataWithLevel(iTower.Level + 1);

            if (iTower.TypeTower == tower.TypeTower.towerSoldier)
            {
                SoldierData soldierData = ((ITowerSoldier)iTower).GetDataSoldierWithLevel(iTower.Level + 1);

                obj.SetActive(true);
                obj.GetComponent<showInfo.ShowInfoTowerSoldierUpgrade>().SetValue(iTower.TypeTower.ToString(),
                   soldierData.damage, soldierData.maxHp, 1 / soldierData.timeAttack, "-Level" + (iTower.Level + 1));
            }
            else
            {
                obj.SetActive(true);
                // Attack rate is shown as 1 / timeAttack, so a timeAttack of 0.5 shows 2.
                obj.GetComponent<showInfo.ShowInfoTowerUpgrade>().SetValue(iTower.TypeTower.ToString(),
                   towerData.damage, 1 / towerData.timeAttack, "-Level" + (iTower.Level + 1));
            }

            // The previewed range is the larger of the land's range and the next level's range, so
            // the preview never shows a smaller circle.
            iTower.iTowerLand.nextRanger = iTower.iTowerLand.ranger > towerData.ranger ? iTower.iTowerLand.ranger : towerData.ranger;
            iTower.iTowerLand.ShowNextRanger(true);
        }

        public void UpgradeNormal(int towerIndex)
        {
            ITower iTower = GetITower(towerIndex);
            // Range is read before the level changes. ScaleRanger goes from the smaller of this
            // and the new level's range to the larger of the land's range and the new one; for
            // example, old 3 and new 4 give 3 to 4.
            float lastRanger = iTower.iTowerLand.ranger;
            iTower.Level++;
            GameObject effect = CallEffect.Call(2);
            effect.SetActive(true);
            effect.transform.position = iTower.position + new Vector3(0, 0, -0.1f);

            TowerData towerData = iTower.GetDataWithLevel(iTower.Level);

            float ranger = iTower.iTowerLand.ranger > towerData.ranger ? iTower.iTowerLand.ranger : towerData.ranger;

            iTower.iTowerLand.ScaleRanger(lastRanger > towerData.ranger ? towerData.ranger : lastRanger, ranger);
            // The cost comes from towerData after the level change. It is added to the land's cost
            // and subtracted from money.
            iTower.iTowerLand.cost += iTower.towerData.cost;
            this.gamePlay_Control().Money -= iTower.towerData.cost;

            // Setup with the same land rebuilds the circle's items for the new level and
            // re-anchors the camera.
            circleUpgradeTower_Control.Setup(circleUpgradeTower_Control.iTowerLand);

            AudioManager.PlaySoundStatic("Tower_UpgradeCompleted");
        }

        public void OffInfoTower(int towerIndex)
        {
            // The dictionary stays empty until a circle has been set up for some tower. GetITower
            // gives null when there is no land or the index is too large. Both cases return
            // without changing anything.
            if (dictionaryShowInfoTowerObj.Count > 0)
            {
                ITower iTower = GetITower(towerIndex);
                if (iTower == null) return;
                dictionaryShowInfoTowerObj[iTower.TypeTower.ToString()].SetActive(false);
                
                iTower.iTowerLand.ShowNextRanger(false);
            }
        }

        private ITower GetITower(int towerIndex)
        {
            // Returns null when no land is set or the index is out of range.
            return circleUpgradeTower_Control.iTowerLand != null && towerIndex < circleUpgradeTower_Control.iTowerLand.listTower.Count ? circleUpgradeTower_Control.iTowerLand.listTower[towerIndex] : null;
        }

        public void ShowExtraUpgrade(int towerIndex)
        {
            extraUpradeObj.SetActive(true);
            indexTowerSelected = towerIndex;
            // Places the extra panel on the chosen tower's slot. Its two items get the type's
            // first and second extra icons.
            extraUpradeObj.transform.position = towersUpgradeObj[towerIndex].position;
            
            ITower iTower = GetITower(towerIndex);
            itemsUpgradeTowerExtra[0].Setup(iTower,
                circleUpgradeTower_Control.dictionaryTowerUpgradeInGame[ iTower.TypeTower.ToString()].iconExtra1);

            itemsUpgradeTowerExtra[1].Setup(iTower,
                circleUpgradeTower_Control.dictionaryTowerUpgradeInGame[iTower.TypeTower.ToString()].iconExtra2);
        }

        public void UpgradeExtra(int level)
        {
            ITower iTower = GetITower(indexTowerSelected);
            float lastRanger = iTower.iTowerLand.ranger;

            // Level 4 raises LevelExtra1 and level 5 raises LevelExtra2. Level is then set to the
            // given value rather than incremented, so any other value changes only Level.
            if (level == 4)
                iTower.LevelExtra1++;

            else if (level == 5)
                iTower.LevelExtra2++;

            iTower.Level = level;
            GameObject effect = CallEffect.Call(2);
            effect.SetActive(true);
            effect.transform.position = iTower.position + new Vector3(0, 0, -0.1f);

            TowerData towerData = iTower.GetDataWithLevel(iTower.Level);

            float ranger = iTower.iTowerLand.ranger > towerData.ranger ? iTower.iTowerLand.ranger : towerData.ranger;

            iTower.iTowerLand.ScaleRanger(lastRanger > towerData.ranger ? towerData.ranger : lastRanger, ranger);
            iTower.iTowerLand.cost += iTower.towerData.cost;
            this.gamePlay_Control().Money -= iTower.towerData.cost;

            // The extra panel and then the circle are refreshed for the new level.
            ShowExtraUpgrade(indexTowerSelected);
            circleUpgradeTower_Control.Setup(circleUpgradeTower_Control.iTowerLand);
        }

        public void ShowInfoExtra(int level)
        {
            ITower iTower = GetITower(indexTowerSelected);
            GameObject obj = dictionaryShowInfoTowerObj[iTower.TypeTower.ToString()];
            obj.SetActive(true);
            obj.GetComponent<showInfo.FollowObj>().SetTarget(transform);

            // Both extra counters are raised by one only around each data lookup and lowered right
            // after. The lookup sees them one step ahead, while the tower keeps its counters.
            iTower.LevelExtra1++;
            iTower.LevelExtra2++;
            TowerData dataNormal = iTower.GetDataWithLevel(level);
            iTower.LevelExtra1--;
            iTower.LevelExtra2--;
            if (iTower.TypeTower == tower.TypeTower.towerSoldier)
            {
                iTower.LevelExtra1++;
                iTower.LevelExtra2++;
                SoldierData dataSoldier = ((ITowerSoldier)iTower).GetDataSoldierWithLevel(level);
                iTower.LevelExtra1--;
                iTower.LevelExtra2--;
                obj.SetActive(true);
                obj.GetComponent<showInfo.ShowInfoTowerSoldierUpgrade>().SetValue(iTower.TypeTower.ToString(),
                   dataSoldier.damage, dataSoldier.maxHp, 1 / dataSoldier.timeAttack, "-Level" + level.ToString());
            }
            else
            {
                obj.GetComponent<showInfo.ShowInfoTowerUpgrade>().SetValue(iTower.TypeTower.ToString(),
                   dataNormal.damage, 1 / dataNormal.timeAttack, "-Level" + level.ToString());
            }

            iTower.iTowerLand.nextRanger = iTower.iTowerLand.ranger > dataNormal.ranger ? iTower.iTowerLand.ranger : dataNormal.ranger;
            iTower.iTowerLand.ShowNextRanger(true);

            ShowExtraUpgrade(indexTowerSelected);
        }

        public void OffInfoExtra()
        {
            if (dictionaryShowInfoTowerObj.Count > 0)
            {
                ITower iTower = GetITower(indexTowerSelected);
                if (iTower == null) return;
                dictionaryShowInfoTowerObj[iTower.TypeTower.ToString()].SetActive(false);
                
                iTower.iTowerLand.ShowNextRanger(false);
            }
        }

        /// <summary>
        /// Called from CircleUpgradeTower_Control when the circle closes. Hides the sell
        /// confirmation and the extra panel.
        /// </summary>
        public void Reset()
        {
            showInfoSell.gameObject.SetActive(false);
            extraUpradeObj.gameObject.SetActive(false);
        }
        #endregion
    }
}
