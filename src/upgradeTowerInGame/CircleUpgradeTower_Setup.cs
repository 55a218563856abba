/*
 * Places and fills the tower upgrade circle for one land. Start hides the circle and records the
 * main camera's size. Setup moves the circle above the land, shows one slot per tower, shows the
 * move-soldier item only when there is a soldier tower, sets the sell price, then parents the
 * circle to the land and scales it with zoom. Setup(null) hides the circle, resets every item and
 * detaches it. For each tower type, the upgrade asset and a hidden info object are loaded once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace upgradeTowerInGame
{
    public class CircleUpgradeTower_Setup : MonoBehaviour
    {
        [SerializeField] private GameObject[] allItemUpgrade;
        [SerializeField] private GameObject itemMoveSoldier;
        [SerializeField] private GameObject[] towers;
        [SerializeField] private ItemSellTower itemSellTower;

        private Camera mainCamera;
        private float camSize;

        [SerializeField] private ItemUpgradeTower[] itemUpgradeTowers;
        private ITowerLand iTL;
        [HideInInspector] public Dictionary<string, TowerUpgradeInGame> dictionaryTowerUpgradeInGame = new Dictionary<string, TowerUpgradeInGame>();
        [HideInInspector] public Dictionary<string, GameObject> dictionaryShowInfoTowerObj = new Dictionary<string, GameObject>();
        #region Basic
        void Start()
        {
            gameObject.SetActive(false);

            mainCamera = CameraManager.GetCamera("main");
            // Reference size for scaling. With a reference of 5 and a current size of 4, the
            // circle is scaled by 0.8, which keeps its on-screen size.
            camSize = mainCamera.orthographicSize;

            Open(true);
        }
        #endregion
        #region Method

        public void Open(bool open)
        {
            // Items open only when both the argument and GameSetup.openUpgrade are true.
            open = open && GameSetup.openUpgrade;

            for (int i = 0; i < itemUpgradeTowers.Length; i++)
                itemUpgradeTowers[i].Open(open);
        }

        public ITowerLand iTowerLand
        {
            get { return iTL; }
        }

        public void Setup(ITowerLand iTowerLand)
        {
            // The previous land's range is hidden first. iTL is replaced only at the end, after
            // the new land is shown or the circle is cleared.
            if(iTL != null)
                iTL.ShowRanger(false);

            if (iTowerLand != null)
            {
                SetPosition(iTowerLand);

                ActiveMoveSoldier(iTowerLand);
                ActiveTower(iTowerLand);
                SetPriceTower(iTowerLand);

                iTowerLand.ShowRanger(true);
                transform.SetParent(iTowerLand.towerLand.transform);
                transform.localScale = Vector3.one * mainCamera.orthographicSize / camSize;
                
            }

            SetActive(iTowerLand != null);
            if (iTowerLand == null)
            {
                Reset();
                transform.SetParent(null);
            }

            iTL = iTowerLand;
        }

        private void SetPosition(ITowerLand iTowerLand)
        {
            // Raises the circle by half the tower count times towerHeight; for example, 3 towers
            // with height 1 give 1.5. z is fixed at -20.
            Vector3 position = iTowerLand.position + new Vector3(0, iTowerLand.listTower.Count / 2.0f * StaticSetup.towerHeight, 0);
            position.z = -20;
            transform.position = position;
        }

        private void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        private void Reset()
        {
            for (int i = 0; i < allItemUpgrade.Length; i++)
                allItemUpgrade[i].GetComponent<IItemUpgradeTower>().Reset();
        }

        private void ActiveMoveSoldier(ITowerLand iTowerLand)
        {
            itemMoveSoldier.SetActive(iTowerLand.listTower.FindIndex(x => x.TypeTower == tower.TypeTower.towerSoldier) != -1);
        }

        private void ActiveTower(ITowerLand iTowerLand)
        {
            for (int i = 0; i < towers.Length; i++)
            {
                // Slots beyond the tower count are hidden, and towers beyond the slot count get no
                // slot. GetResourceTower must run before the dictionary lookup below.
                towers[i].SetActive(i < iTowerLand.listTower.Count);
                if (i < iTowerLand.listTower.Count)
                {
                    GetResourceTower(iTowerLand.listTower[i]);
                    towers[i].GetComponent<ItemUpgradeTowerNormal>().Setup(iTowerLand.listTower[i],
                        dictionaryTowerUpgradeInGame[iTowerLand.listTower[i].TypeTower.ToString()].iconNormal);
                }
            }
        }

        private void SetPriceTower(ITowerLand iTowerLand)
        {
            itemSellTower.Setup(iTowerLand.costSell);
        }

        private void GetResourceTower(ITower iTower)
        {
            if (!dictionaryTowerUpgradeInGame.ContainsKey(iTower.TypeTower.ToString()))
            {
                // Loaded by the tower type's name, only the first time that type is met. Its info
                // object is instantiated once and kept hidden until a preview shows it.
                TowerUpgradeInGame towerUpgradePrefab = Resources.Load<TowerUpgradeInGame>(iTower.TypeTower.ToString());
                dictionaryTowerUpgradeInGame.Add(iTower.TypeTower.ToString(), towerUpgradePrefab);
                dictionaryShowInfoTowerObj.Add(iTower.TypeTower.ToString(), Instantiate(towerUpgradePrefab.showInfObj));
                dictionaryShowInfoTowerObj[iTower.TypeTower.ToString()].SetActive(false);
            }
        }
        #endregion
    }
}
