/*
 * Shows one star object per saved star for the map and level; for example, 2 stars activates
 * indices 0 and 1.
 */
using UnityEngine;

public class BoardSelectMap_StarSetup : MonoBehaviour
{
    [SerializeField] private GameObject[] stars;

    public void Setup(int level, int map)
    {
        int star = StaticData.GetStarOfMap(map, level);
        for (int i = 0; i < stars.Length; i++)
            stars[i].SetActive(i < star);
    }
}
