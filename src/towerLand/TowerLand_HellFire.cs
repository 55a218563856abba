/*
 * Runs hell fire for a plot. It starts one effect, passes each tower its stack index and the
 * duration, and schedules ResetParam to turn the effect off when the time runs out.
 */
using UnityEngine;

namespace towerLand
{
    public class TowerLand_HellFire : MonoBehaviour
    {
        private GameObject eff;
        private TowerLand towerLand;
        public bool isHellFire { get; set; }
        private void Awake()
        {
            this.towerLand = GetComponent<TowerLand>();
        }
        public void HellFire(float timeHellFire)
        {
            // A repeat call while active reuses the running effect instead of spawning another.
            if (!isHellFire)
            {
                eff = CallEffect.Call(11);
                eff.SetActive(true);
                eff.transform.position = transform.position + new Vector3(0, 0, -0.1f);
                isHellFire = true;
            }
            for (int i = 0; i < this.towerLand.listTower.Count; i++)
            {
                this.towerLand.listTower[i].HellFire(timeHellFire, i);
            }
            // Cancelling first means a repeat call restarts the timer, so hell fire ends
            // timeHellFire seconds after the latest call.
            CancelInvoke("ResetParam");
            Invoke("ResetParam", timeHellFire);
            AudioManager.PlaySoundStatic("Tower_HellFire");
        }
        public void ResetParam()
        {
            if (isHellFire)
            {
                eff.SetActive(false);
            }
            isHellFire = false;
        }
    }
}
