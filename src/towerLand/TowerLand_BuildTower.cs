/*
 * Places a tower on top of the plot's stack. It links the tower to the land, grows the plot range
 * to the larger of the old and new ranges with an animation, and positions and starts the tower.
 * It then records the tower and its cost and plays the build effect and sounds.
 */
using tower;
using UnityEngine;

namespace towerLand
{
    public class TowerLand_BuildTower : MonoBehaviour
    {
        [SerializeField]
        private Transform parent;
        private TowerLand towerLand;
        private void Awake()
        {
            this.towerLand = GetComponent<TowerLand>();
        }
        public void DestroyAllTower()
        {
            for (int i = 0; i < this.towerLand.listTower.Count; i++)
            {
                this.towerLand.listTower[i].DestroyTower();
            }
        }
        private int countTower {
            get {
                return this.towerLand.listTower.Count;
            }
        }
        public void BuildTower(GameObject tower)
        {
            ITower iTower = tower.GetComponent<ITower>();
            iTower.iTowerLand = GetComponent<ITowerLand>();
            // r is the larger range, and ScaleRanger animates from the smaller one to it. Plot
            // range 2 with tower range 3 grows from 2 to 3; tower range 1 animates from 1 to 2 and
            // the plot keeps 2.
            float r = iTower.towerData.ranger > this.towerLand.ranger ? iTower.towerData.ranger : this.towerLand.ranger;
            this.towerLand.ScaleRanger(iTower.towerData.ranger > this.towerLand.ranger ? this.towerLand.ranger : iTower.towerData.ranger, r);
            this.towerLand.ranger = r;
            tower.transform.SetParent(parent);
            // countTower is read before the new tower is added, so the first tower sits at y 0 and
            // the second one towerHeight higher, each 0.001 further toward negative z.
            tower.transform.localPosition = new Vector3(0, countTower * StaticSetup.towerHeight, countTower * -0.001f);
            // Action runs after iTowerLand is set and before the tower joins the list.
            iTower.Action();
            this.towerLand.listTower.Add(iTower);
            this.towerLand.EnableShadow(true);
            this.towerLand.cost += iTower.towerData.cost;
            GameObject eff = CallEffect.Call(2);
            eff.SetActive(true);
            eff.transform.position = iTower.position + new Vector3(0,0,-0.1f);
            AudioManager.PlaySoundStatic("Tower_Build");
            // The tower database is loaded from Resources by the enum name of the tower type, and
            // its voice plays after the build sound.
            TowerDatabase towerDatabase = Resources.Load<TowerDatabase>(iTower.TypeTower.ToString());
            AudioManager.PlaySoundStatic(towerDatabase.voice);
        }
    }
}
