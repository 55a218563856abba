/*
 * Controls three hint markers on a plot. The build and hell-fire markers float just above the
 * tower stack and show only when the plot can take that action. The upgrade marker is re-evaluated
 * on every money change.
 */
using System.Collections.Generic;
using tower;
using UnityEngine;

namespace towerLand
{
    public class TowerLand_Hint : MonoBehaviour
    {
        [SerializeField]
        private GameObject hintBuildObj;
        [SerializeField]
        private GameObject hintHellFireObj;
        [SerializeField]
        private GameObject hintUpgrade;

        private TowerLand towerLand;
        private void Awake()
        {
            this.towerLand = GetComponent<TowerLand>();
        }
        private void Start()
        {
            HintBuild(TypeTower.towerSoldier, false);
            HintHellFire(false);
            HintUpgrade(false);
            // From here on, CheckHintUpgrade runs on each money change.
            Extension.gamePlay_Control(this).AddEventOnChangeMoney(CheckHintUpgrade);
        }
        public void HintBuild(TypeTower typeTower, bool hint)
        {
            // The marker sits 0.1 above the top of the stack: with two towers, at 2 * towerHeight
            // + 0.1.
            hintBuildObj.transform.localPosition = new Vector3(0, StaticSetup.towerHeight * towerLand.listTower.Count + 0.1f, -0.1f);
            hintBuildObj.SetActive(hint && towerLand.CanBuild(typeTower));
        }
        public void HintHellFire(bool hint)
        {
            hintHellFireObj.transform.localPosition = new Vector3(0, StaticSetup.towerHeight * towerLand.listTower.Count + 0.1f, -0.1f);
            hintHellFireObj.SetActive(hint && towerLand.CanHellFire());
        }
        public void ResetParam()
        {
            HintUpgrade(false);
        }
        public void HintUpgrade(bool hint)
        {
            hintUpgrade.SetActive(hint);
        }
        void CheckHintUpgrade(int money)
        {
            bool hint = false;
            List<ITower> listT = towerLand.listTower;
            if (GameSetup.openUpgrade)
            {
                for (int i = 0; i < listT.Count; i++)
                {
                    ITower iTower = listT[i];
                    // A tower at level 4 with LevelExtra1 2, or at level 5 with LevelExtra2 2, is
                    // skipped as having no further upgrade.
                    if (!(iTower.Level == 4 && iTower.LevelExtra1 == 2 || iTower.Level == 5 && iTower.LevelExtra2 == 2))
                    {
                        // Below level 3 the next normal level is priced: at level 2, the cost of
                        // level 3 is compared with money.
                        if (iTower.Level < 3)
                        {
                            int cost = iTower.GetDataWithLevel(iTower.Level + 1).cost;
                            hint = hint || cost <= money;
                        }
                        else
                        {
                            // Both extra levels go up by one only while the costs of levels 4 and
                            // 5 are read, then come back down, so the lookups price the next extra
                            // step and leave the tower as it was.
                            iTower.LevelExtra1++;
                            iTower.LevelExtra2++;
                            int cost = iTower.GetDataWithLevel(4).cost;
                            hint = hint || cost <= money;
                            cost = iTower.GetDataWithLevel(5).cost;
                            hint = hint || cost <= money;
                            iTower.LevelExtra1--;
                            iTower.LevelExtra2--;
                        }
                    }
                }
            }
            // The hint shows if any tower has an affordable upgrade; while GameSetup.openUpgrade
            // is false it stays hidden.
            HintUpgrade(hint);
        }
    }
}
