/*
 * Shop button for one tower type. Setting typeTower loads that tower's TowerDatabase from
 * Resources, shows its icon and cost, and rechecks affordability. Open comes from
 * GameSetup.openTowers, and SetState runs on every money change. CanGet allows a pick only when
 * the slot is open and affordable. CreateItem hands out a pooled tower at level 1, and Select and
 * Reset toggle build hints on all tower lands.
 */
using System.Collections.Generic;
using tower;
using TMPro;
using UnityEngine;

namespace getTower
{
    public class AdditionTowerManager : MonoBehaviour,IAdditionManager
    {
        [SerializeField] private int towerIndex;
        [SerializeField] private Camera cameraView;
        [SerializeField] private GameObject selectedObj;
        [SerializeField] private TextMeshPro costText;
        [SerializeField] private SpriteRenderer icon;
        [SerializeField] private GameObject lockObj;
        private GameObject towerSource;
        /// <summary>
        /// The serialized starting type; the typeTower property reads and writes it.
        /// </summary>
        [SerializeField] private TypeTower TypeTower;
        private int cost;
        private bool active;
        private bool open;
        private List<GameObject> listTower = new List<GameObject>();
        public TypeTower typeTower
        {
            get => TypeTower;
            set
            {
                // The asset is looked up by the enum name, so each TypeTower value needs a
                // matching TowerDatabase in a Resources folder.
                TowerDatabase towerDatabase = Resources.Load<TowerDatabase>(value.ToString());
                towerSource = towerDatabase.towerSource;
                icon.sprite = towerDatabase.iconGetTower;
                cost = towerDatabase.dataInit.cost;
                costText.text = cost.ToString();
                // Runs before TypeTower is stored but uses the cost just loaded, so affordability
                // already matches the new type.
                SetState(this.gamePlay_Control().Money);
                TypeTower = value;
            }
        }
        private bool Active
        {
            get => active;
            set
            {
                // Text and icon are greyed unless the slot is both open and affordable. For
                // example, cost 70 with 50 money greys the button even when it is open.
                costText.faceColor = (value && Open) ? Color.white : new Color(0.7f, 0.7f, 0.7f, 1f);
                icon.material.SetFloat("_EffectAmount", (value && Open) ? 0 : 1);
                active = value;
            }
        }
        public bool Open
        {
            get => open;
            set
            {
                open = value;
                lockObj.SetActive(!Open);
                costText.faceColor = (value) ? Color.white : new Color(0.7f, 0.7f, 0.7f, 1f);
                icon.material.SetFloat("_EffectAmount", (value) ? 0 : 1);
            }
        }
        void Start()
        {
            Reset();
            // Assigns the field to itself so the setter loads data for the type chosen in the
            // Inspector.
            typeTower = TypeTower;
            Open = GameSetup.openTowers[towerIndex];
            this.gamePlay_Control().AddEventOnChangeMoney(SetState);
        }

        public GameObject CreateItem()
        {
            GameObject obj = StaticFunc.PoolingObj(listTower, towerSource);
            obj.GetComponent<ITower>().Level = 1;
            obj.GetComponent<ITower>().LevelExtra1 = 0;
            obj.GetComponent<ITower>().LevelExtra2 = 0;
            // Money is deducted only when the tower is built, not when the item is handed out.
            obj.GetComponent<TowerAddition>().onBuildTower = () => { this.gamePlay_Control().Money -= cost; };
            obj.SetActive(true);
            return obj;
        }
        public void Select()
        {
            this.map_Sub().HintBuildTower(typeTower, true);
            selectedObj.SetActive(true);
        }

        public void Reset()
        {
            this.map_Sub().HintBuildTower(typeTower, false);
            selectedObj.SetActive(false);
        }

        public bool CanGet()
        {
            return Open && Active;
        }
        public float zItemMove => -1;
        public Camera cameraMoveObj => cameraView;
        public int countTimes => 1;

        void SetState(int money)
        {
            Active = (cost <= money);
        }
    }
}
