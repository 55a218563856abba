/*
 * Shows only the child model for the given 1-based level and hides the rest. A level outside the
 * array hides them all.
 */
using UnityEngine;

namespace tower
{
public class Tower_Display : MonoBehaviour
{
    [SerializeField] private GameObject[] towerWithLevels;

    public void SetTowerWithLevel(int level)
    {
        for (int i = 0; i < towerWithLevels.Length; i++)
        {
            towerWithLevels[i].SetActive(i == level - 1);
        }
    }
}
}
