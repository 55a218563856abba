/*
 * Manages one tower's row of three upgrade nodes. Setup stores the tower type, loads its
 * DataTowerUpgrade by type name from Resources, and applies the saved level. SetupLevel saves a
 * level and reconfigures every node.
 */
using tower;
using UnityEngine;

namespace upgradeTower
{
    public class UpgradeTower_Setup : MonoBehaviour
    {
        TypeTower typeTower;

        [SerializeField] private SpriteRenderer icon;

        public UpgradeTower_Level_Setup[] upgradeTower_Level_Setup;

        DataTowerUpgrade dataTower;

        public int levelCurrent
        {
            get { return StaticData.GetLevelTower(typeTower); }
        }

        public void Setup(TypeTower typeTower)
        {
            this.typeTower = typeTower;

            GetResources();

            icon.sprite = dataTower.icon;

            SetupLevel(levelCurrent);
        }

        void GetResources()
        {
            dataTower = Resources.Load<DataTowerUpgrade>(typeTower.ToString());
        }

        public void SetupLevel(int level)
        {
            StaticData.SetLevelTower(typeTower, level);

            // Level n activates the first n nodes, so level 2 activates two and level 0 none.
            // Three nodes and three level icons are needed.
            for (int i = 0; i < 3; i++)
            {
                upgradeTower_Level_Setup[i].upgradeTower_Setup = this;
                upgradeTower_Level_Setup[i].level = i + 1;
                upgradeTower_Level_Setup[i].Active(i < level);
                upgradeTower_Level_Setup[i].Setup(dataTower.iconLevels[i], dataTower.iconConnect, typeTower, i + 1);
            }
        }

        public void ResetParam()
        {
            // The level-0 reset is saved as well.
            SetupLevel(0);
            AudioManager.PlaySoundStatic("BoardTower_Reset");
        }
    }
}
