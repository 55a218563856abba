/*
 * One level node on a tower's upgrade track. Active switches the look between unlocked and locked.
 * Unlocked shows full colour, state 0 and the connector; locked shows a greyed icon, state 1 and
 * the star cost. Setup sets the icons, tower type and cost label, while the owning
 * UpgradeTower_Setup assigns level and itself.
 */
using TMPro;
using UnityEngine;

namespace upgradeTower
{
    public class UpgradeTower_Level_Setup : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer icon;
        [SerializeField] private SpriteRenderer iconConnect;
        [SerializeField] private TextMeshPro textCountStar;
        [SerializeField] private GameObject starObj;
        [SerializeField] private GameObject[] states;
        [SerializeField] private GameObject connect;

        bool active;

        public void Active(bool active)
        {
            this.active = active;

            icon.material.SetFloat("_EffectAmount", active ? 0 : 1);
            icon.material.SetFloat("_Light", active ? 1 : 0.5f);

            states[0].SetActive(active);
            states[1].SetActive(!active);

            connect.SetActive(active);
            starObj.SetActive(!active);
        }


        public void Setup(Sprite icon, Sprite iconConnect, tower.TypeTower typeTower, int level)
        {
            this.icon.sprite = icon;
            this.iconConnect.sprite = iconConnect;

            this.typeTower = typeTower;

            // The label shows the stars for this single level, not the cumulative cost.
            textCountStar.text = StaticData.GetStarToUpgradeTower(level).ToString();
        }

        public Sprite iconSpr { get { return icon.sprite; } }
        public bool isActive { get { return active; } }

        public int level { get; set; }
        public UpgradeTower_Setup upgradeTower_Setup { get; set; }
        public tower.TypeTower typeTower { get; set; }
    }
}
