/*
 * Drives the tower upgrade board. Setup fills each tower row from StaticData.allTowers in order
 * and selects the default node. Selecting a node shows its localized texts and works out the stars
 * needed to reach it from the tower's current level. Upgrade spends those stars, raises the tower,
 * reselects the node and plays an effect on each newly gained node. If stars are short, it flashes
 * the counters red instead. ResetParam restores the star count to StaticData.GetStars(1) and sets
 * every tower to level 0.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using tower;
using UnityEngine;

namespace upgradeTower
{
    public class UpgradeTower_Manager : MonoBehaviour, IUpgradeTower
    {
        [SerializeField] private GameObject selected;

        [SerializeField] private SpriteRenderer icon;

        [SerializeField] private TextMeshPro nameText;
        [SerializeField] private TextMeshPro descriptionText;

        [SerializeField] private TextMeshPro textCountStar;
        [SerializeField] private TextMeshPro textCountStarToUpgradeAll;
        [SerializeField] private TextMeshPro textCountStarToUpgrade;

        [SerializeField] private GameObject buttonUpgrade;
        [SerializeField] private GameObject textOwnObj;
        [SerializeField] private Renderer buttonUpgradeIcon;
        [SerializeField] private TextMeshPro textUpgrade;

        [SerializeField] private UpgradeTower_Setup[] upgradeTower_Setups;
        [SerializeField] private UpgradeTower_Level_Setup upgradeTower_Level_Setup_Default;

        [SerializeField] private GameObject effectUpgradeSuccessSource;
        private List<GameObject> listEffectUpgradeSuccess = new List<GameObject>();

        /// <summary>
        /// The star balance shared through StaticData. The setter starts the count animation from
        /// the old value first, so that value is read before the store changes.
        /// </summary>
        private int countStar
        {
            get
            {
                return StaticData.countStarUpgradeTower;
            }
            set
            {
                SetCountStar(countStar, value);

                StaticData.countStarUpgradeTower = value;
            }
        }

        /// <summary>
        /// Star cost of the selected node; SelectLevelTower sets it and Upgrade spends it.
        /// </summary>
        int countStarNeed;

        /// <summary>
        /// Set when a node is selected; Upgrade relies on it without checking the balance again.
        /// </summary>
        bool canUpgrade;

        public void Setup()
        {
            List<TypeTower> listTower = StaticData.allTowers;

            // Rows are matched to towers by index, so allTowers needs at least as many entries as
            // upgradeTower_Setups.
            for (int i = 0; i < upgradeTower_Setups.Length; i++)
                upgradeTower_Setups[i].Setup(listTower[i]);

            textCountStar.faceColor = Color.white;
            textCountStarToUpgradeAll.faceColor = Color.white;

            textCountStar.text = countStar.ToString();

            SelectLevelTower(upgradeTower_Level_Setup_Default);
        }

        public void ResetParam()
        {
            countStar = StaticData.GetStars(1);

            for (int i = 0; i < upgradeTower_Setups.Length; i++)
                upgradeTower_Setups[i].ResetParam();

            SelectLevelTower(upgradeTower_Level_Setup_Default);
        }

        UpgradeTower_Level_Setup upgradeTower_Level_Setup;

        public void SelectLevelTower(UpgradeTower_Level_Setup upgradeTower_Level_Setup)
        {
            this.upgradeTower_Level_Setup = upgradeTower_Level_Setup;


            icon.sprite = upgradeTower_Level_Setup.iconSpr;

            nameText.text = language.LanguageManager.GetText("nameSkillTower-" + upgradeTower_Level_Setup.typeTower + "-Level" + upgradeTower_Level_Setup.level);

            descriptionText.text = language.LanguageManager.GetText("descriptionSkillTower-" + upgradeTower_Level_Setup.typeTower + "-Level" + upgradeTower_Level_Setup.level);

            int currentLevel = upgradeTower_Level_Setup.level;
            int towerLevel = upgradeTower_Level_Setup.upgradeTower_Setup.levelCurrent;

            // The cost is the cumulative cost up to the selected level minus what the tower's
            // current level already covers. For example, if the cumulative costs were 3 at level 1
            // and 8 at level 2, going from 1 to 2 needs 5. Equal levels cost 0.
            countStarNeed = StaticData.GetStarToUpgradeAllTower(currentLevel) - StaticData.GetStarToUpgradeAllTower(towerLevel);
            textCountStarToUpgradeAll.text = countStarNeed.ToString();

            textCountStarToUpgrade.text = StaticData.GetStarToUpgradeTower(currentLevel).ToString();

            canUpgrade = countStarNeed <= countStar;
            ActiveButtonUpgrade(canUpgrade);

            buttonUpgrade.SetActive(!upgradeTower_Level_Setup.isActive);
            textOwnObj.SetActive(upgradeTower_Level_Setup.isActive);


            selected.transform.position = upgradeTower_Level_Setup.transform.position + new Vector3(0, 0, 0.001f);
        }

        void ActiveButtonUpgrade(bool active)
        {
            buttonUpgradeIcon.material.SetFloat("_EffectAmount", active ? 0 : 1);
            textUpgrade.faceColor = active ? Color.white : Color.gray;
        }

        public void Upgrade()
        {
            if (canUpgrade)
            {
                // Goes through the countStar setter, so the counter animates and StaticData is
                // updated.
                countStar -= countStarNeed;

                // The old level is captured before SetupLevel overwrites it, to know which nodes
                // are new.
                int levelOld = upgradeTower_Level_Setup.upgradeTower_Setup.levelCurrent;

                upgradeTower_Level_Setup.upgradeTower_Setup.SetupLevel(upgradeTower_Level_Setup.level);
                SelectLevelTower(upgradeTower_Level_Setup);

                // Levels are 1-based while nodes are 0-based, so this covers indices levelOld to
                // level-1. For example, going from 1 to 3 plays effects on nodes 1 and 2.
                for (int i = levelOld + 1; i <= upgradeTower_Level_Setup.level; i++)
                {
                    GameObject effect = StaticFunc.PoolingObj(listEffectUpgradeSuccess, effectUpgradeSuccessSource);
                    effect.SetActive(true);
                    effect.transform.position = upgradeTower_Level_Setup.upgradeTower_Setup.upgradeTower_Level_Setup[i - 1].transform.position + new Vector3(0, 0, -1);
                }
            }
            else
            {
                HintStar();
            }
        }

        Coroutine setCountStarControl;

        void SetCountStar(int oldValue, int newValue)
        {
            // Stopping a running count keeps two coroutines from writing the label at once.
            if (setCountStarControl != null)
                StopCoroutine(setCountStarControl);

            setCountStarControl = StartCoroutine(SetCountStarControl(oldValue, newValue));
        }

        IEnumerator SetCountStarControl(int oldValue, int newValue)
        {
            // Integer division can leave a remainder, so the last line writes the exact value. For
            // example, 10 to 3 steps by -1 four times to 6, then shows 3.
            int jump = (newValue - oldValue) / 4;

            for (int i = 0; i < 4; i++)
            {
                oldValue += jump;
                textCountStar.text = oldValue.ToString();
                yield return new WaitForSeconds(0.1f);
            }

            textCountStar.text = newValue.ToString();
        }

        Coroutine hintStarControl;

        void HintStar()
        {
            if (hintStarControl != null)
                StopCoroutine(hintStarControl);

            hintStarControl = StartCoroutine(HintStarControl());
        }

        /// <summary>
        /// Flashes both counters red four times over about 0.8 scaled seconds and leaves them
        /// white.
        /// </summary>
        IEnumerator HintStarControl()
        {
            for (int i = 0; i < 4; i++)
            {
                textCountStar.faceColor = Color.red;
                textCountStarToUpgradeAll.faceColor = Color.red;
                yield return new WaitForSeconds(0.1f);
                textCountStar.faceColor = Color.white;
                textCountStarToUpgradeAll.faceColor = Color.white;
                yield return new WaitForSeconds(0.1f);
            }
        }
    }
}
