/*
 * Links a tower's starting stats, prefab, purchase icon and voice string.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Tower/Tower Database")]
public class TowerDatabase : ScriptableObject {
    public TowerData dataInit;
    public GameObject towerSource;
    public Sprite iconGetTower;
    public string voice;
}
