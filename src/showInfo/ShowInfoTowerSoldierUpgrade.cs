/*
 * Adds an hp line to the tower upgrade panel. It fills the shared title, damage, speed and
 * description fields first, then writes hp, so 250 shows as 250 hp.
 */
using UnityEngine;

namespace showInfo
{
    public class ShowInfoTowerSoldierUpgrade : ShowInfoTowerUpgrade
    {
        [SerializeField] private TMPro.TextMeshPro textHp;
        public void SetValue(string title ,float damage, float hp, float speedAttack, string description)
        {
            SetValue(title, damage, speedAttack, description);
            textHp.text = hp +" hp";
        }
    }
}
