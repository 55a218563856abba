/*
 * Holds the sprites for a tower upgrade entry: its icon, connector and per-level icons.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Data Tower/DataTowerUpgrade")]
public class DataTowerUpgrade : ScriptableObject {
    public Sprite icon;
    public Sprite iconConnect;
    public Sprite[] iconLevels;
}
