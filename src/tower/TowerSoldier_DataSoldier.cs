/*
 * Returns soldier stats for a tower level. Levels 1 to 3 come from datas, and levels 4 and 5 come
 * from the two extra tables indexed by the tower's extra levels. The result is then scaled by the
 * tower's LevelInit.
 */
using UnityEngine;

namespace tower
{
    public class TowerSoldier_DataSoldier : MonoBehaviour
    {
        [SerializeField]
        private SoldierData[] datas;
        [SerializeField]
        private SoldierData[] datasExtra1;
        [SerializeField]
        private SoldierData[] datasExtra2;

        private TowerSoldier_Control towerSoldier_Control;
        private void Awake()
        {
            towerSoldier_Control = GetComponent<TowerSoldier_Control>();
        }
        private int LevelExtra1 { get { return towerSoldier_Control.LevelExtra1; } }
        private int LevelExtra2 { get { return towerSoldier_Control.LevelExtra2; } }
        public SoldierData GetDataSoldierWithLevel(int level)
        {
            SoldierData result = null;
            if (level <= 3)
            {
                // level must be at least 1 here; level 2 reads datas[1].
                result = (SoldierData)datas[level - 1].Clone();   
            }
            else if (level == 4)
            {
                // The extra level is capped at the table length and must be at least 1. With
                // LevelExtra1 at 3 and 2 entries, index 1 is read.
                result = (SoldierData)datasExtra1[Mathf.Min(LevelExtra1, datasExtra1.Length) - 1].Clone();
            }
            else if (level == 5)
            {
                result = (SoldierData)datasExtra2[Mathf.Min(LevelExtra2, datasExtra2.Length) - 1].Clone();
            }
            else
            {
                Debug.Log("Khong  ton tai level " + level);
                return null;
            }
            // Scaling applies to the object Clone returned, not to the array entry. LevelInit 2
            // gives both boosts: maxHp 100 becomes 120 and damage 10 becomes 11.5.
            result.maxHp *= (towerSoldier_Control.LevelInit > 0 ? 1.2f : 1);
            result.damage *= (towerSoldier_Control.LevelInit > 1 ? 1.15f : 1);
            return result;
        }
    }
}
