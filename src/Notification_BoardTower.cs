/*
 * Shows the tower notice if the banked upgrade stars could pay for the next level of any tower.
 */
using System.Collections.Generic;
using UnityEngine;

public class Notification_BoardTower : MonoBehaviour {
    [SerializeField]
    GameObject noticeObj;

    void Start() {
        CheckNotice();
    }

    public void CheckNotice() {
        bool check = false;
        List<tower.TypeTower> allTowers = StaticData.allTowers;
        int countStarUpgradeTower = StaticData.countStarUpgradeTower;
        for (int i = 0; i < allTowers.Count; i++) {
            int levelTower = StaticData.GetLevelTower(allTowers[i]);
            // The next level costs its level plus 3. A tower at level 0 needs 4 stars, so a bank
            // of 5 shows the notice.
            int starUpgrade = StaticData.GetStarToUpgradeTower(levelTower + 1);
            check = check || countStarUpgradeTower >= starUpgrade;
        }
        noticeObj.SetActive(check);
    }
}
