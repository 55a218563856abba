/*
 * Raises the range in archer tower data by a quarter once LevelInit is above 1, so a range of 4
 * becomes 5.
 */
using UnityEngine;

namespace tower
{
public class TowerArcher_Data : Tower_Data
{
    public override TowerData GetDataWithLevel(int level)
    {
        var towerData = base.GetDataWithLevel(level);
        if (towerData != null)
        {
            towerData.ranger *= LevelInit > 1 ? 1.25f : 1f;
        }

        return towerData;
    }
}
}
